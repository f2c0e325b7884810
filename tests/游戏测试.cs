using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using 网络;

/// <summary>Starts the game through the example's host, as a player would, and helps drive it.</summary>
static class 游戏测试
{
    public static string 存档(string 目录) => Path.Combine(目录, "存档.ssssss");

    public static 游戏宿主 启动(string 目录 = null, int 端口 = 0, int 版本号 = 1)
    {
        // Each launch is a new process in real life: the game's static network state starts clean.
        网络数据处理.服务器在线_开关 = 网络数据处理.本地云端版本_对比 = 网络管理.网络状态_开关 = false;
        // The test runner keeps pool threads busy; the game's network replies need one free at once.
        System.Threading.ThreadPool.SetMinThreads(8, 8);
        return new 游戏宿主(目录 ?? 新目录(), new IPEndPoint(IPAddress.Loopback, 端口 == 0 ? 空闲端口() : 端口), 版本号);
    }

    public static string 新目录() => Path.Combine(Path.GetTempPath(), "外卖测试", Guid.NewGuid().ToString());

    public static int 空闲端口()
    {
        using var 套接字 = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        套接字.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        return ((IPEndPoint)套接字.LocalEndPoint).Port;
    }

    public static void 等到(this 游戏宿主 宿主, Func<bool> 条件, float 最多秒 = 10)
    {
        for (float 秒 = 0; 秒 < 最多秒 && !条件(); 秒 += 0.1f) 宿主.等待(0.1f);
        Assert.True(条件());
    }

    public static void 全部执行(this 游戏宿主 宿主, params string[] 命令)
    {
        foreach (var 行 in 命令) Assert.Equal("", 宿主.执行(行));
    }

    /// <summary>Starts the server stand-in on a free loopback port.</summary>
    public static 游戏服务器 启动服务器(int 版本号 = 1, string 日期 = null)
    {
        var 服务器 = new 游戏服务器(0, 版本号, 日期);
        new System.Threading.Thread(服务器.运行) { IsBackground = true }.Start();
        return 服务器;
    }

    public static 游戏宿主 到开始场景(string 目录 = null, int 端口 = 0)
    {
        var 宿主 = 启动(目录, 端口);
        宿主.等到(() => Engine.SceneName == "开始场景");
        return 宿主;
    }

    /// <summary>Hires a rider in a new save (unless one is given), selects slot 0 and starts work.</summary>
    public static 游戏宿主 开工(string 目录 = null, Action 开工之前 = null, int 端口 = 0)
    {
        var 宿主 = 到开始场景(目录, 端口);
        if (目录 == null) 宿主.全部执行("call 开始场景.入职按钮_方法", "call 入职场景.入职按钮_方法", "call 入职场景.开工按钮_方法");
        else 宿主.全部执行("call 开始场景.开工按钮_方法");
        开工之前?.Invoke();
        宿主.全部执行("call 选人场景.开工按钮_方法");
        Assert.Equal("游戏主场景", Engine.SceneName);
        return 宿主;
    }

    /// <summary>Waits for the lobby's first orders, then takes the nearest one.</summary>
    public static 游戏宿主 接单(this 游戏宿主 宿主)
    {
        宿主.等到(() => 游戏主场景.单例.订单大厅_父物体.transform.childCount > 0, 15);
        宿主.全部执行("call 底部按钮控制.订单大厅按钮_方法", "call 订单大厅抢单.抢单按钮功能", "call 底部按钮控制.配送订单按钮_方法");
        return 宿主;
    }

    /// <summary>The first active component of that type in the scene.</summary>
    public static T 找<T>() where T : Component => Engine.Roots.SelectMany(g => g.GetComponentsInChildren<T>()).FirstOrDefault();
}
