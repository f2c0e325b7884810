/*
 * Keeps one persisting instance, reached by other scripts through the static 单例, that holds the
 * player data, the hall and player order lists, and the card counts and display strings they
 * share. Awake keeps the first instance across scene loads, destroys any later copy, and requests
 * fullscreen at the last entry of Screen.resolutions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using 游戏数据空间;


public class 游戏管理器 : MonoBehaviour
{
    public static 游戏管理器 单例;
    public 游戏数据空间.玩家数据 玩家;
    public 游戏数据空间.游戏数据 游戏 = new 游戏数据空间.游戏数据();
    public List<游戏数据空间.外卖订单> 系统订单 = new List<游戏数据空间.外卖订单>();
    public List<游戏数据空间.外卖订单> 玩家订单 = new List<游戏数据空间.外卖订单>();
    public float 玩家饱食度 = 100;
    public float 玩家广告点;
    public float 玩家超时卡;
    public float 玩家加时卡;
    public float 玩家备用金;
    public float 车辆改造卡;
    public float 玩家备用金领取次数;
    public string 订单数量排行字符 = "";
    public string 准时率排行字符 = "";
    public string 存款排行字符 = "";
    public string 改造排行字符 = "";
    public string 服务器时间 = "";
    public string 节日活动名称 = "";
    public int 版本号;

    void Awake()
    {
        if (单例 == null)
        {
            单例 = this;
            int W = Screen.resolutions[Screen.resolutions.Length - 1].width;//Screen.resolutions是一个数组,包含了了设备上所有的的分辨率
            int H = Screen.resolutions[Screen.resolutions.Length - 1].height;
            Screen.SetResolution(W, H, true);
            DontDestroyOnLoad(gameObject);
            
        }
        else if (单例 != null)
        {
            Destroy(gameObject);
        }

        
    }
    private void Start()
    {
        // 玩家 is null until this Start runs, so any read of it before then fails.
        玩家 = new 玩家数据();
    }

}
