/*
 * Switches the main screen's bottom-tab panels. Each button method activates exactly one of the
 * five panels, hides the other four and records the selected tab index, 0 to 4, on 游戏主场景.单例.
 */
using UnityEngine;

public class 底部按钮控制 : MonoBehaviour
{
    public GameObject 玩家属性_面板;
    public GameObject 订单大厅_面板;
    public GameObject 配送订单_面板;
    public GameObject 收支统计_面板;
    public GameObject 商店购买_面板;

    /// <summary>
    /// Index 0 marks the attributes tab; the indices follow the order of the button methods below.
    /// </summary>
    public void 玩家属性按钮_方法()
    {
        玩家属性_面板.SetActive(true);
        订单大厅_面板.SetActive(false);
        配送订单_面板.SetActive(false);
        收支统计_面板.SetActive(false);
        商店购买_面板.SetActive(false);
        游戏主场景.单例.底部按钮序号 = 0;
    }
    public void 订单大厅按钮_方法()
    {
        玩家属性_面板.SetActive(false);
        订单大厅_面板.SetActive(true);
        配送订单_面板.SetActive(false);
        收支统计_面板.SetActive(false);
        商店购买_面板.SetActive(false);
        游戏主场景.单例.底部按钮序号 = 1;
    }
    public void 配送订单按钮_方法()
    {
        玩家属性_面板.SetActive(false);
        订单大厅_面板.SetActive(false);
        配送订单_面板.SetActive(true);
        收支统计_面板.SetActive(false);
        商店购买_面板.SetActive(false);
        游戏主场景.单例.底部按钮序号 = 2;
    }
    public void 收支统计按钮_方法()
    {
        玩家属性_面板.SetActive(false);
        订单大厅_面板.SetActive(false);
        配送订单_面板.SetActive(false);
        收支统计_面板.SetActive(true);
        商店购买_面板.SetActive(false);
        游戏主场景.单例.底部按钮序号 = 3;

        // Opening the statistics tab also sends a packet built from code 1004 to the server; no
        // other tab makes a network call.
        网络.网络管理.发送消息到服务器(网络.网络数据处理.数据打包_方法(1004));
    }
    public void 商店购买按钮_方法()
    {
        玩家属性_面板.SetActive(false);
        订单大厅_面板.SetActive(false);
        配送订单_面板.SetActive(false);
        收支统计_面板.SetActive(false);
        商店购买_面板.SetActive(true);
        游戏主场景.单例.底部按钮序号 = 4;
    }

}
