/*
 * Drives one entry in the player's order list, matched to 玩家订单 by its sibling index, so the
 * entries and the list must stay in the same order. Its buttons point the player at the pickup
 * (state 1) or delivery (state 2) address, or reorder, extend or start abandoning the order.
 * Update rewrites the entry's texts every frame and settles finished or expired orders; any
 * exception there sets 玩家状态 to 0, which stops 玩家控制器's movement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static 游戏数据空间.数据处理;

public class 配送服务订单 : MonoBehaviour
{
    /// <summary>
    /// Cached sibling index, refreshed every frame by 配送信息刷新_方法; the pickup, delivery and first
    /// buttons check the order through this cached value.
    /// </summary>
    int 序号;
    public void 我要取餐_按钮()
    {
        if (游戏管理器.单例.玩家订单[序号].订单状态 == 1)
        {
            序号 = transform.GetSiblingIndex(); 
            玩家控制器.单例.玩家目标 = 游戏管理器.单例.玩家订单[序号].取餐地址;
            玩家控制器.单例.刷新订单线_方法();
            // State 1 lets 玩家控制器.Update start moving toward the pickup point.
            玩家控制器.单例.玩家状态 = 1;
        }
    }
    public void 先送这单_按钮()
    {
        //将该订单移动到订单项第一个
        if (序号 > 0)
        {
            var t = 游戏管理器.单例.玩家订单[序号];
            游戏管理器.单例.玩家订单.Remove(游戏管理器.单例.玩家订单[序号]);
            游戏管理器.单例.玩家订单.Insert(0, t);
            transform.SetSiblingIndex(0);
        }
    }
    public void 打开放弃订单提示窗口_方法()
    {
        /*
            1.提示窗口设置Active
            2.打开后确定放弃订单面板窗口
            3.获取到放弃订单的父物体，订单序号
        */
        序号 = transform.GetSiblingIndex();
        游戏主场景.单例.提示窗口_父物体.SetActive(true);
        游戏主场景.单例.确定放弃订单_界面.SetActive(true);
        // The entry's parent and index are handed to 游戏主场景 for the confirm view to act on.
        游戏主场景.单例.放弃订单父物体 = transform.parent.gameObject;
        游戏主场景.单例.放弃订单序号 = 序号;
    }
    public void 我要送餐_按钮()
    {
        if (游戏管理器.单例.玩家订单[序号].订单状态 == 2)
        {
            序号 = transform.GetSiblingIndex();
            玩家控制器.单例.玩家目标 = 游戏管理器.单例.玩家订单[序号].送餐地址;
            玩家控制器.单例.刷新订单线_方法();
            玩家控制器.单例.玩家状态 = 2;
        }
        else
        {
            游戏主场景.单例.请先取餐提醒_方法();
        }
    }
    public void 我要加时_方法()
    {
        序号 = transform.GetSiblingIndex();
        if(游戏管理器.单例.玩家加时卡 >= 1)
        {
            游戏管理器.单例.玩家加时卡 -= 1;
            // Spends one card and adds 600 to 配送时间; with no card only the failure message is
            // shown.
            游戏管理器.单例.玩家订单[序号].配送时间 += 600;
            游戏主场景.单例.提示窗口_父物体.SetActive(true);
            游戏主场景.单例.加时卡使用_界面.SetActive(true);
            游戏主场景.单例.加时卡使用_界面.transform.GetChild(1).GetComponent<Text>().text = "当前订单加时成功";
        }
        else
        {
            游戏主场景.单例.提示窗口_父物体.SetActive(true);
            游戏主场景.单例.加时卡使用_界面.SetActive(true);
            游戏主场景.单例.加时卡使用_界面.transform.GetChild(1).GetComponent<Text>().text = "当前订单加时失败,加时卡是否拥有?"; 
        }
    }

    public void 配送信息刷新_方法()
    {
        序号 = transform.GetSiblingIndex();
        try
        {
            transform.GetChild(0).GetComponent<Text>().text = "配送时间:"+秒数转时间文本(游戏管理器.单例.玩家订单[序号].配送时间);
            transform.GetChild(1).GetComponent<Text>().text = "送餐地址:\n" + 游戏管理器.单例.玩家订单[序号].送餐地址.ToString()+游戏管理器.单例.玩家订单[序号].配送距离.ToString("0.0")+"米";
            transform.GetChild(2).GetComponent<Text>().text = "取餐地址:\n" + 游戏管理器.单例.玩家订单[序号].取餐地址.ToString() + 游戏管理器.单例.玩家订单[序号].取餐距离.ToString("0.0") + "米";
            transform.GetChild(3).GetComponent<Text>().text = "配送奖励:" + 游戏管理器.单例.玩家订单[序号].配送奖励.ToString("0.00") + "元";
            transform.GetChild(4).GetComponent<Text>().text = 订单状态转文本(游戏管理器.单例.玩家订单[序号].订单状态);
            // Shows the one-based position, e.g. index 0 shows 1.
            transform.GetChild(5).GetComponent<Text>().text = (序号+1).ToString();
            //具体功能点开始

            if (游戏管理器.单例.玩家订单[序号].取餐距离 <= 0 && 游戏管理器.单例.玩家订单[序号].订单状态 == 1)
            {
                游戏主场景.单例.进行取餐提醒_方法();
            }
            if (游戏管理器.单例.玩家订单[序号].配送距离 <= 0 && 游戏管理器.单例.玩家订单[序号].订单状态 == 2 )
            {
                游戏主场景.单例.进行送达提醒_方法();
            }
            // State 3 pays the reward and removes the order; the timeout check is then skipped. A
            // removed order's entry leaves its siblings at once, so the entries after it match the
            // list again in this same frame.
            if (游戏管理器.单例.玩家订单[序号].订单状态 == 3)//判定订单可能要执行删除之前的配送费加算
            {
                游戏管理器.单例.玩家.存款 += 游戏管理器.单例.玩家订单[序号].配送奖励;
                游戏管理器.单例.玩家订单.Remove(游戏管理器.单例.玩家订单[序号]);
                游戏管理器.单例.玩家.订单数量 += 1;
                游戏主场景.单例.更新地图上面订单_方法(false);
                transform.SetParent(null);
                Destroy(gameObject);
            }
            else if (游戏管理器.单例.玩家订单[序号].配送时间 <= 0)
            {
                // A timeout card forgives the order and is spent; without one the reward is
                // taken off savings and a late order is counted.
                if (游戏管理器.单例.玩家超时卡 >= 1)
                {
                    游戏管理器.单例.玩家超时卡 -= 1;
                    游戏管理器.单例.玩家订单.Remove(游戏管理器.单例.玩家订单[序号]);
                    游戏主场景.单例.提示窗口_父物体.SetActive(true);
                    游戏主场景.单例.超时卡使用_界面.SetActive(true);
                    transform.SetParent(null);
                    Destroy(gameObject);
                }
                else
                {
                    
                    // Savings can drop below zero here, as nothing checks the balance.
                    游戏管理器.单例.玩家.存款 -= 游戏管理器.单例.玩家订单[序号].配送奖励;
                    游戏管理器.单例.玩家订单.Remove(游戏管理器.单例.玩家订单[序号]);
                    游戏管理器.单例.玩家.超时订单 += 1;
                    transform.SetParent(null);
                    Destroy(gameObject);
                }
                游戏主场景.单例.更新地图上面订单_方法(false);
            }
        }
        catch
        {
            // Any throw inside the refresh, such as an index past the list end, ends up here and
            // only resets 玩家状态.
            玩家控制器.单例.玩家状态 = 0;
        }
    }
    public void Update()
    {
        配送信息刷新_方法();
    }
}
