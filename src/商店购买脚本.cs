/*
 * Runs the in-game shop. Each public purchase method checks the player's balances or stats on the
 * shared 游戏管理器.单例 state, deducts the cost, applies the item's effect, shows a result message and
 * saves. Money items can be paid from either 存款 or 玩家备用金, while card items cost 玩家广告点. A failed
 * check only shows a message and changes nothing. 我要看广告_方法 requests a reward ad, and a coroutine
 * waits for it to load before showing it, while Update redraws panels and counters every frame so
 * purchase results appear without extra calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 商店购买脚本 : MonoBehaviour
{
    /// <summary>
    /// Activated together with 购买商品提示_物体 after every purchase attempt. The message text is written
    /// into the Text on child index 1 of 购买商品提示_物体, so that child must exist and carry a Text
    /// component.
    /// </summary>
    public GameObject 提示窗口_物体;
    public GameObject 购买商品提示_物体;

    /// <summary>
    /// Each panel's visibility follows its matching toggle below, reapplied every frame by
    /// 刷新界面显示_方法.
    /// </summary>
    public GameObject 速度商品_面板;
    public GameObject 健康商品_面板;
    public GameObject 医疗商品_面板;
    public GameObject 订单商品_面板;
    public GameObject 活动商品_面板;

    /// <summary>
    /// These labels are rewritten every frame from the values on 游戏管理器.单例.
    /// </summary>
    public Text 玩家广告点_标签;
    public Text 玩家超时卡_标签;
    public Text 玩家加时卡_标签;
    public Text 玩家备用金_标签;
    public Text 车辆改造卡_标签;
    public Text 租用车次_标签;


    /// <summary>
    /// A vehicle item is destroyed after a successful purchase, so it disappears from the shop once
    /// bought.
    /// </summary>
    public GameObject 自行车商品_物体;
    public GameObject 电动车商品_物体;
    public GameObject 摩托车商品_物体;

    public Toggle 速度商品开关;
    public Toggle 健康商品开关;
    public Toggle 医疗商品开关;
    public Toggle 订单商品开关;
    public Toggle 活动商品开关;


    public Text 单次购买价格_标签;

    /// <summary>
    /// Prices are compared with, and subtracted from, 存款 or 玩家备用金. For example, buying the bicycle
    /// with 600 in reserve leaves 100 in reserve.
    /// </summary>
    float 单次速度_价格 = 10;
    float 自行车_价格 = 500;
    float 电动车_价格 = 1500;
    float 摩托车_价格 = 7500;
    float 私家车_价格 = 75000;

    float 便民快餐_价格 = 10;
    float 四菜一汤_价格 = 30;
    float 豪华海鲜_价格 = 300;

    float 心理辅导_价格 = 20;
    float 盲人按摩_价格 = 20;
    float 大病治疗_价格 = 100000;


    bool 单次购买解锁 = false;

    /// <summary>
    /// Buys the bicycle. The check passes when either balance strictly exceeds 500, and a
    /// successful purchase sets speed to 1.5.
    /// </summary>
    public void 自行车购买_方法()
    {
        if (游戏管理器.单例.玩家.存款 > 自行车_价格 || 游戏管理器.单例.玩家备用金 > 自行车_价格)
        {
            // Reserve money is spent first when it covers the whole price (>=); otherwise the
            // deposit pays. For example, with reserve 300 and deposit 800 the deposit is charged
            // and 300 remains. The two sources are never combined in one payment.
            if (游戏管理器.单例.玩家备用金 >= 自行车_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金- 自行车_价格;
                游戏管理器.单例.玩家.速度 = 1.5f;
            }
            else
            {
          
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 自行车_价格;
                游戏管理器.单例.玩家.速度 = 1.5f;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的速度为1.5f";
            // Destroying the shop object is what stops a second purchase of this vehicle. Speed is
            // overwritten, not added to.
            Destroy(自行车商品_物体);
            // The state is saved straight away, and only on success; failed attempts never reach a
            // save call.
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            // Failure only shows the message; no balance or stat changes.
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够";
        }
    }

    /// <summary>
    /// Same flow as the bicycle at price 1500, setting speed to 2.
    /// </summary>
    public void 电动车购买_方法()
    {
        if (游戏管理器.单例.玩家.存款 > 电动车_价格 || 游戏管理器.单例.玩家备用金 > 电动车_价格)
        {
            if (游戏管理器.单例.玩家备用金 >= 电动车_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 电动车_价格;
                游戏管理器.单例.玩家.速度 =2f;
            }
            else
            {
          
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 电动车_价格;
                游戏管理器.单例.玩家.速度 = 2f;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的速度为2.0f";
            Destroy(电动车商品_物体);

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够";
        }
    }
    /// <summary>
    /// Same flow at price 7500, setting speed to 3.
    /// </summary>
    public void 摩托车购买_方法()
    {
        if (游戏管理器.单例.玩家.存款 > 摩托车_价格 || 游戏管理器.单例.玩家备用金 > 摩托车_价格)
        {
            if (游戏管理器.单例.玩家备用金 >= 摩托车_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 摩托车_价格;
                游戏管理器.单例.玩家.速度 = 3f;
            }
            else
            {
          
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 摩托车_价格;
                游戏管理器.单例.玩家.速度 = 3f;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的速度为3.0";
            Destroy(摩托车商品_物体);

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够";
        }
    }
    /// <summary>
    /// Food can only be bought while satiety is 20 or lower. It adds 80 satiety and 10 health, so a
    /// player at 15 satiety ends at 95.
    /// </summary>
    public void 便民快餐购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 >便民快餐_价格 || 游戏管理器.单例.玩家备用金 > 便民快餐_价格) && 游戏管理器.单例.玩家饱食度<=20)
        {

            if (游戏管理器.单例.玩家备用金 >= 便民快餐_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 便民快餐_价格;
                游戏管理器.单例.玩家.健康度 = 游戏管理器.单例.玩家.健康度+10;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;
            }
            else
            {
          
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 便民快餐_价格;
                游戏管理器.单例.玩家.健康度 = 游戏管理器.单例.玩家.健康度 + 10;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            // The message reports only the health gain, not the added satiety.
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的健康度恢复了10点";
  
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            // One message covers both failure causes and appends the current satiety so the player
            // can see which condition blocked the purchase.
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够或者饱食度大于20,饱食度每小时扣30点,当前饱食度" + 游戏管理器.单例.玩家饱食度;
        }
    }

    /// <summary>
    /// Works like 便民快餐购买_方法, but costs 30 and adds 20 health.
    /// </summary>
    public void 四菜一汤购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 > 四菜一汤_价格 || 游戏管理器.单例.玩家备用金 > 四菜一汤_价格) && 游戏管理器.单例.玩家饱食度 <= 20)
        {
            if (游戏管理器.单例.玩家备用金 >= 四菜一汤_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 四菜一汤_价格;
                游戏管理器.单例.玩家.健康度 = 游戏管理器.单例.玩家.健康度 + 20;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;
            }
            else
            {

                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 四菜一汤_价格;
                游戏管理器.单例.玩家.健康度 = 游戏管理器.单例.玩家.健康度 + 20;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;

            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的健康度恢复了20点";

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够或者饱食度大于20,饱食度每小时扣30点,当前饱食度" + 游戏管理器.单例.玩家饱食度;
        }
    }

    /// <summary>
    /// Costs 300 and sets health to exactly 100 instead of adding to it, so the result does not
    /// depend on the starting health.
    /// </summary>
    public void 豪华海鲜购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 > 豪华海鲜_价格 || 游戏管理器.单例.玩家备用金 > 豪华海鲜_价格) && 游戏管理器.单例.玩家饱食度 <= 20)
        {

            if (游戏管理器.单例.玩家备用金 >= 豪华海鲜_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 豪华海鲜_价格;
                游戏管理器.单例.玩家.健康度 = 100f;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;
            }
            else
            {
          
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 豪华海鲜_价格;
                游戏管理器.单例.玩家.健康度 = 100f;
                游戏管理器.单例.玩家饱食度 = 游戏管理器.单例.玩家饱食度 + 80;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的健康度恢复满了";

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");
        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够或者饱食度大于20,饱食度每小时扣30点,当前饱食度" + 游戏管理器.单例.玩家饱食度;
        }
    }

    /// <summary>
    /// Allowed only while 精力 is below 10. Each purchase adds 1, so going from 7 to 10 takes three
    /// purchases costing 60 in total.
    /// </summary>
    public void 心理辅导购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 >心理辅导_价格 || 游戏管理器.单例.玩家备用金 > 心理辅导_价格) && 游戏管理器.单例.玩家.精力 < 10)
        {
            if (游戏管理器.单例.玩家备用金 >= 心理辅导_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 心理辅导_价格;
                游戏管理器.单例.玩家.精力 = 游戏管理器.单例.玩家.精力 + 1;
            }
            else
            {
        
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 心理辅导_价格;
                游戏管理器.单例.玩家.精力 = 游戏管理器.单例.玩家.精力 + 1;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的精力恢复了1点";
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

            

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够或精力值不需要恢复";
        }
    }

    /// <summary>
    /// Same rule as 心理辅导购买_方法, applied to 耐力: allowed below 10, adding 1 per purchase for 20.
    /// </summary>
    public void 盲人按摩购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 > 盲人按摩_价格 || 游戏管理器.单例.玩家备用金 > 盲人按摩_价格) && 游戏管理器.单例.玩家.耐力 < 10)
        {
            if (游戏管理器.单例.玩家备用金 >= 盲人按摩_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 盲人按摩_价格;
                游戏管理器.单例.玩家.耐力 = 游戏管理器.单例.玩家.耐力 + 1;
            }
            else
            {
        
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 盲人按摩_价格;
                游戏管理器.单例.玩家.耐力 = 游戏管理器.单例.玩家.耐力 + 1;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的耐力恢复了1点";

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");



        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够或耐力值不需要恢复";
        }
    }

    /// <summary>
    /// Treatment is offered only when 耐力, 精力 and 健康度 are all exactly 1. It resets them to 10, 10
    /// and 100 for 100000.
    /// </summary>
    public void 车祸治疗购买_方法()
    {
        if ((游戏管理器.单例.玩家.存款 >大病治疗_价格 || 游戏管理器.单例.玩家备用金 > 大病治疗_价格) && 游戏管理器.单例.玩家.耐力 == 1 && 游戏管理器.单例.玩家.精力 == 1 && 游戏管理器.单例.玩家.健康度 == 1)
        {
            // Unlike the other money items, reserve pays here only when it strictly exceeds the
            // price. A reserve of exactly 100000 therefore falls through to the deposit branch.
            if (游戏管理器.单例.玩家备用金 > 大病治疗_价格)
            {
                游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 - 大病治疗_价格;
                游戏管理器.单例.玩家.精力 = 10;
                游戏管理器.单例.玩家.耐力 = 10;
                游戏管理器.单例.玩家.健康度 = 100;
            }
            else
            {
        
                游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 - 大病治疗_价格;
                游戏管理器.单例.玩家.精力 = 10;
                游戏管理器.单例.玩家.耐力 = 10;
                游戏管理器.单例.玩家.健康度 = 100;
            }
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您的状态恢复了";

            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");



        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,存款不够";
        }
    }

    /// <summary>
    /// Card items spend 玩家广告点 instead of money, and the check uses &gt;=, so an exact balance is
    /// enough: 2 points buy one 超时卡 and leave 0.
    /// </summary>
    public void 超时卡购买_方法()
    {
        if (游戏管理器.单例.玩家广告点 >= 2)
        {
            游戏管理器.单例.玩家广告点 = 游戏管理器.单例.玩家广告点 - 2;
            游戏管理器.单例.玩家超时卡 = 游戏管理器.单例.玩家超时卡 + 1;
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您增加了一张超时卡.";
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,广告点不足";
        }
    }

    /// <summary>
    /// One point buys one 加时卡.
    /// </summary>
    public void 加时卡购买_方法()
    {
        if (游戏管理器.单例.玩家广告点 >= 1)
        {
            游戏管理器.单例.玩家广告点 = 游戏管理器.单例.玩家广告点 - 1;
            游戏管理器.单例.玩家加时卡 = 游戏管理器.单例.玩家加时卡 + 1;
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您增加了一张加时卡.";
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,广告点不足";
        }
    }

    /// <summary>
    /// Five points add 500 to 玩家备用金 and count one more claim in 玩家备用金领取次数.
    /// </summary>
    public void 无息备用金购买_方法()
    {
        if (游戏管理器.单例.玩家广告点 >= 5)
        {
            游戏管理器.单例.玩家广告点 = 游戏管理器.单例.玩家广告点 - 5;
            游戏管理器.单例.玩家备用金 = 游戏管理器.单例.玩家备用金 + 500;
            游戏管理器.单例.玩家备用金领取次数 = 游戏管理器.单例.玩家备用金领取次数 + 1;
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您增加了500无息备用金,该备用金会在游戏下线存档时进行扣除,不使用也会,请及时使用.";
            // The claim count is copied as text into 玩家.string10007 before saving, so that field
            // matches 玩家备用金领取次数 in the saved state.
            游戏管理器.单例.玩家.string10007 = 游戏管理器.单例.玩家备用金领取次数.ToString();
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,广告点不足";
        }
    }

    /// <summary>
    /// Requires 15 points plus health of at least 80, 精力 and 耐力 of at least 8, and satiety of at
    /// least 80. It then sets those stats to 100, 4, 4 and 40 instead of subtracting, and adds 500
    /// to the deposit.
    /// </summary>
    public void 工地搬砖介绍信购买_方法()
    {
        if (游戏管理器.单例.玩家广告点 >= 15 && 游戏管理器.单例.玩家.健康度 >= 80 && 游戏管理器.单例.玩家.精力 >= 8 && 游戏管理器.单例.玩家.耐力 >= 8 && 游戏管理器.单例.玩家饱食度 >=80)
        {
            游戏管理器.单例.玩家.健康度 = 100;
            游戏管理器.单例.玩家.精力 = 4;
            游戏管理器.单例.玩家.耐力 = 4;
            游戏管理器.单例.玩家饱食度 = 40;
            游戏管理器.单例.玩家广告点 = 游戏管理器.单例.玩家广告点 - 15;
            游戏管理器.单例.玩家.存款 = 游戏管理器.单例.玩家.存款 + 500;
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您增加了500存款.";
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,广告点不足或者,健康度不够80,精力不够8点,耐力不够8点,饱食度不够80点";
        }
    }

    /// <summary>
    /// One point adds one 车辆改造卡.
    /// </summary>
    public void 车辆改造卡购买_方法()
    {
        if (游戏管理器.单例.玩家广告点 >= 1)
        {
            游戏管理器.单例.玩家广告点 = 游戏管理器.单例.玩家广告点 - 1;
            游戏管理器.单例.车辆改造卡 = 游戏管理器.单例.车辆改造卡 + 1;
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品成功" + "\n 您获得一张车辆改造卡,可以增加10%改造成功率,退出游戏消息,请及时使用.";
            游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档" + ".ssssss");

        }
        else
        {
            提示窗口_物体.SetActive(true);
            购买商品提示_物体.SetActive(true);
            购买商品提示_物体.transform.GetChild(1).GetComponent<Text>().text = "购买商品失败,广告点不足";
        }
    }
    /// <summary>
    /// Asks the ad manager to load a reward ad, then starts the polling coroutine by its name as a
    /// string. Renaming 看广告 would therefore leave StartCoroutine unable to find it.
    /// </summary>
    public void 我要看广告_方法()
    {
        广告管理器.单例.LoadExpressRewardAd();

        StartCoroutine("看广告");

    }
    /// <summary>
    /// Checks once per frame, with no time limit, whether rewardAd has been loaded. Until then it
    /// keeps the loading prompt visible with the ad manager's status text; once the ad is loaded it
    /// hides the prompt, shows the ad and leaves the loop.
    /// </summary>
    IEnumerator 看广告()
    {
        while (true)
        {

            // Yielding before the first check gives the load request at least one frame to run.
            yield return null;
            if (广告管理器.单例.rewardAd != null)
            {
                游戏主场景.单例.提示窗口_父物体.SetActive(false);
                游戏主场景.单例.广告加载提示_界面.SetActive(false);
                
                游戏主场景.单例.广告加载提示_界面.transform.GetChild(1).GetComponent<Text>().text = 广告管理器.单例.广告信息;
                广告管理器.单例.ShowExpressRewardAd();
                break;
            }
            else
            {
                游戏主场景.单例.提示窗口_父物体.SetActive(true);
                游戏主场景.单例.广告加载提示_界面.SetActive(true);
                游戏主场景.单例.广告加载提示_界面.transform.GetChild(1).GetComponent<Text>().text = "请稍等" + "\n" + "广告加载中.."+广告管理器.单例.广告信息;

            }
            
        }

    }

    /// <summary>
    /// Panels mirror their toggles, and each counter label shows a caption, a newline and the
    /// current value; for example, 3 ad points read as 广告点 on one line and 3 on the next.
    /// </summary>
    public void 刷新界面显示_方法()
    {
        速度商品_面板.SetActive(速度商品开关.isOn);
        医疗商品_面板.SetActive(医疗商品开关.isOn);
        健康商品_面板.SetActive(健康商品开关.isOn);
        订单商品_面板.SetActive(订单商品开关.isOn);
        活动商品_面板.SetActive(活动商品开关.isOn);

        玩家广告点_标签.text = "广告点" + "\n" + 游戏管理器.单例.玩家广告点.ToString();
        玩家超时卡_标签.text = "超时卡" + "\n" + 游戏管理器.单例.玩家超时卡.ToString();
        玩家加时卡_标签.text = "加时卡" + "\n" + 游戏管理器.单例.玩家加时卡.ToString();
        玩家备用金_标签.text = "备用金" + "\n" + 游戏管理器.单例.玩家备用金.ToString();
        车辆改造卡_标签.text = "改造卡" + "\n" + 游戏管理器.单例.车辆改造卡.ToString();
        // The rental count comes from 玩家.int10007, with 次 appended.
        租用车次_标签.text = "租用车次" + "\n" + 游戏管理器.单例.玩家.int10007.ToString()+"次";

    }

    /// <summary>
    /// Refreshing every frame keeps labels current after purchases or ads without any explicit
    /// notification.
    /// </summary>
    public void Update()
    {
        刷新界面显示_方法();
    }





}
