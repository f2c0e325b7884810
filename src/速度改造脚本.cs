/*
 * Runs the vehicle speed upgrade screen. The price tier is picked by the exact 速度 value and paid
 * from savings, or else with one free card from int10001; a coroutine then fills the progress bar
 * for about three seconds and rolls for success. The chance is 1 over the level int10000 (certain
 * at level 0) plus 0.1 for each staged upgrade card, up to three. Success raises the level and
 * float10000, failure above level 10 resets both, and every roll is saved.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class 速度改造脚本 : MonoBehaviour
{
    public Text 改造消耗_标签;
    public Text 改造成功率_标签;
    public Text 速度加成_标签;
    public Text 当前速度_标签;
    public Text 当前改造等级_标签;
    public Text 改造提示_标签;
    public Text 改造卡数量_标签;
    public Text 改造卡使用数量_标签;
    public Slider 改造进度条;
    public GameObject 改造提示面板;
    /// <summary>
    /// Set by ui更新_方法 on every frame from the level, then read by the roll.
    /// </summary>
    float 成功几率;
    /// <summary>
    /// Cards staged for the next roll, from 0 to 3; they are already taken from stock when staged.
    /// </summary>
    float 改造卡使用数量 = 0;
    public bool 改造卡增减_开关 = true;
    public Button 关闭_按钮;
    public void Start()
    {
        ui更新_方法();
        改造卡增减_开关 = true;
    }
    public void ui更新_方法()
    {
        // Tiers need an exact match; a speed between them, such as 2.5, gets no price or bonus
        // text here and no upgrade in 改造按钮_方法.
        if (游戏管理器.单例.玩家.速度 == 1)
        {
            改造消耗_标签.text = "改造需要消耗" + 50 + "元";
            // The bonus shown is the tier rate times the level, computed here rather than read
            // from float10000.
            速度加成_标签.text = "改造加成为[" + (0.1f * 游戏管理器.单例.玩家.int10000).ToString("00.00") + "]";
        }
        else if (游戏管理器.单例.玩家.速度 == 1.5f)
        {
            改造消耗_标签.text = "改造需要消耗" + 150 + "元";
            速度加成_标签.text = "改造加成为[" + (0.15f * 游戏管理器.单例.玩家.int10000).ToString("00.00") + "]";
        }
        else if (游戏管理器.单例.玩家.速度 == 2)
        {
            改造消耗_标签.text = "改造需要消耗" + 250 + "元";
            速度加成_标签.text = "改造加成为[" + (0.2f * 游戏管理器.单例.玩家.int10000).ToString("00.00") + "]";
        }
        else if (游戏管理器.单例.玩家.速度 == 3)
        {
            改造消耗_标签.text = "改造需要消耗" + 750 + "元";
            速度加成_标签.text = "改造加成为[" + (0.3f * 游戏管理器.单例.玩家.int10000).ToString("00.00") + "]";
        }
        else if (游戏管理器.单例.玩家.速度 >3)
        {   
            改造消耗_标签.text = "改造需要消耗" + 1500 + "元";
            // Above 3 the shown bonus scales with speed, e.g. 速度 4 at level 2 shows 0.80.
            速度加成_标签.text = "改造加成为[" + (游戏管理器.单例.玩家.速度 * 0.1f * 游戏管理器.单例.玩家.int10000).ToString("00.00") + "]";
        }
        改造卡使用数量_标签.text = $"改造卡[{改造卡使用数量}]";
        // The card total adds the global stock and the player's float10002.
        改造卡数量_标签.text = $"改造卡[{游戏管理器.单例.车辆改造卡 + 游戏管理器.单例.玩家.float10002}]\n免费卡数量[{游戏管理器.单例.玩家.int10001}]";
        当前速度_标签.text = "当前速度是:" + 游戏管理器.单例.玩家.速度;
        当前改造等级_标签.text = 游戏管理器.单例.玩家.int10000 + "级改造";
        if(游戏管理器.单例.玩家.int10000 == 0)
        {
            成功几率 = 1f;
            改造成功率_标签.text = "改造成功率" + (成功几率 * 100f).ToString("00.00") + "%";
        }
        else if (游戏管理器.单例.玩家.int10000 > 0)
        {
            // E.g. level 4 gives 25%, and two staged cards make the label 45.00%, the same sum the
            // roll uses.
            成功几率 = 1f / 游戏管理器.单例.玩家.int10000;
            改造成功率_标签.text = "改造成功率" + ((成功几率 * 100f + 改造卡使用数量 * 10f)).ToString("00.00") + "%";
        }
    }
    public void 提示面板_方法(string 提示信息)
    {
        改造提示面板.SetActive(true);
        改造提示_标签.text = 提示信息;
    }
    public void 改造卡按钮_方法()
    {
        // While the switch is on, each press moves one card into use, up to 3; at 3 the switch
        // flips and later presses hand cards back until none are in use. A card is taken from the
        // global cards while any remain, else from float10002, and handed back the same way.
        if ((游戏管理器.单例.车辆改造卡 > 0 || 游戏管理器.单例.玩家.float10002 > 0) && 改造卡增减_开关)
        {
            if (游戏管理器.单例.车辆改造卡 > 0) 游戏管理器.单例.车辆改造卡 -= 1; else 游戏管理器.单例.玩家.float10002 -= 1;
            改造卡使用数量 += 1;
            if (改造卡使用数量 >= 3)
            {
                改造卡使用数量 = 3;
                改造卡增减_开关 = false;
            }
            return;
        }
        else if ((游戏管理器.单例.车辆改造卡 > 0 || 游戏管理器.单例.玩家.float10002 > 0) && 改造卡增减_开关 ==false)
        {
            if (游戏管理器.单例.车辆改造卡 > 0) 游戏管理器.单例.车辆改造卡 += 1; else 游戏管理器.单例.玩家.float10002 += 1;
            改造卡使用数量 -= 1;
            if (改造卡使用数量 <= 0)
            {
                改造卡使用数量 = 0;
                改造卡增减_开关 = true;
            }
            return;
        }
    }
    public void 改造按钮_方法()
    {
        改造提示_标签.text = "";
        if (游戏管理器.单例.玩家.速度 == 1)
        {
            // Savings are tried before the free card, and payment comes before the roll, so a
            // failed upgrade keeps the cost.
            if(游戏管理器.单例.玩家.存款 >= 50 )
            {
                游戏管理器.单例.玩家.存款 -= 50;
                StartCoroutine(改造延时_方法());
                // An empty message opens the panel; the result text is written when the roll
                // finishes.
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else if(游戏管理器.单例.玩家.int10001 >= 1)
            {
                游戏管理器.单例.玩家.int10001 -= 1;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else
            {
                提示面板_方法("您的存款不够!");
            }
        }
        else if(游戏管理器.单例.玩家.速度 == 1.5)
        {
            if (游戏管理器.单例.玩家.存款 >= 150)
            {
                游戏管理器.单例.玩家.存款 -= 150;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else if (游戏管理器.单例.玩家.int10001 >= 1)
            {
                游戏管理器.单例.玩家.int10001 -= 1;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else
            {
                提示面板_方法("您的存款不够!");
            }
        }
        else if(游戏管理器.单例.玩家.速度 == 2)
        {
            if (游戏管理器.单例.玩家.存款 >= 250)
            {
                游戏管理器.单例.玩家.存款 -= 250;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else if (游戏管理器.单例.玩家.int10001 >= 1)
            {
                游戏管理器.单例.玩家.int10001 -= 1;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else
            {
                提示面板_方法("您的存款不够!");
            }
        }
        else if (游戏管理器.单例.玩家.速度 == 3)
        {
            if (游戏管理器.单例.玩家.存款 >= 750)
            {
                游戏管理器.单例.玩家.存款 -= 750;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else if (游戏管理器.单例.玩家.int10001 >= 1)
            {
                游戏管理器.单例.玩家.int10001 -= 1;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else
            {
                提示面板_方法("您的存款不够!");
            }
        }
        else if (游戏管理器.单例.玩家.速度 >3)
        {
            if (游戏管理器.单例.玩家.存款 >= 1500)
            {
                游戏管理器.单例.玩家.存款 -= 1500;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else if (游戏管理器.单例.玩家.int10001 >= 1)
            {
                游戏管理器.单例.玩家.int10001 -= 1;
                StartCoroutine(改造延时_方法());
                提示面板_方法("");
                改造进度条.gameObject.SetActive(true);
            }
            else
            {
                提示面板_方法("您的存款不够!");
            }
        }
    }
    public void 玩家速度改造_方法()
    {
        // Random.Range on floats can return 1, so with <= a chance of 1 or more always succeeds;
        // e.g. level 2 with one card succeeds at 0.6.
        if(UnityEngine.Random.Range(0f,1f) <= 成功几率+0.1f*改造卡使用数量)
        {
            print("改造成功");
            游戏管理器.单例.玩家.int10000 += 1;
            // The bonus grows by the current speed times 0.1, e.g. 0.2 at 速度 2; 玩家控制器 adds
            // float10000 to the base speed when moving.
            游戏管理器.单例.玩家.float10000 += 游戏管理器.单例.玩家.速度 * 0.1f;
            改造进度条.gameObject.SetActive(false);
            改造提示_标签.text = "恭喜你!\n改造成功∧_∧";
            改造卡使用数量 = 0; 
        }
        else
        {
            // Up to level 10 a failure only clears the staged cards, which are spent either way;
            // from level 11 it also resets the level and the bonus.
            if(游戏管理器.单例.玩家.int10000 <= 10)
            {
                改造进度条.gameObject.SetActive(false);
                改造提示_标签.text = "很遗憾!\n改造失败!T_T";
                改造卡使用数量 = 0;
            }
            else if (游戏管理器.单例.玩家.int10000 >= 11)
            {
                游戏管理器.单例.玩家.int10000 = 0;
                游戏管理器.单例.玩家.float10000 = 0;
                改造进度条.gameObject.SetActive(false);
                改造提示_标签.text = "很遗憾!\n改造失败!\n改造加成归0了,T_T";
                改造卡使用数量 = 0;
            }
        }
        改造卡增减_开关 = true;
        // Saving after each roll keeps the money, cards and result already spent or earned.
        游戏数据空间.数据处理.游戏存档_方法(Application.persistentDataPath + "/存档.ssssss");
    }
    public IEnumerator 改造延时_方法()
    {
        // The close button stays disabled until the roll ends.
        关闭_按钮.enabled = false;
        float 计时 = 0;
        改造进度条.value = 0;
        // Steps of 0.1 s run until 计时 reaches 3, so the bar goes from 0 to 1.
        do
        {
            yield return new WaitForSeconds(0.1f);
            计时 += 0.1f;
            改造进度条.value = 计时/3f;
        }while (计时 < 3) ;
        玩家速度改造_方法();
        关闭_按钮.enabled = true;
    }
    public void Update()
    {
        // Refreshing every frame keeps the labels and 成功几率 current as cards are staged.
        ui更新_方法();
    }
}
