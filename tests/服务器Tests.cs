/*
 * Runs the game against a local server from 游戏测试.启动服务器, whose version number or date can be set.
 * The tests check the online flags, the update prompt, the rankings and the festival event. The
 * last two tests build and parse packets without any server. Each `using var` disposes its server
 * when the test ends.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using 网络;

public class 服务器Tests
{
    [Fact]
    public void 有服务器启动_在线进开始场景()
    {
        using var 服务器 = 游戏测试.启动服务器();
        游戏测试.到开始场景(端口: 服务器.端口);
        Assert.True(网络管理.网络状态_开关);
        Assert.True(网络数据处理.本地云端版本_对比);
    }

    [Fact]
    public void 版本不同_显示更新提示_放弃更新进开始场景()
    {
        using var 服务器 = 游戏测试.启动服务器(版本号: 2);
        var 宿主 = 游戏测试.启动(端口: 服务器.端口);
        // A different version keeps the game in 数据读取场景 with the update window open after 7
        // seconds.
        宿主.等待(7);
        Assert.Equal("数据读取场景", Engine.SceneName);
        var 读取 = 游戏测试.找<数据读取场景>();
        Assert.True(读取.更新提示_窗口.activeSelf);

        宿主.全部执行("call 数据读取场景.放弃更新按钮_方法");
        Assert.Equal("开始场景", Engine.SceneName);
    }

    [Fact]
    public void 开工上传_收支统计取回四个排行()
    {
        using var 服务器 = 游戏测试.启动服务器();
        var 宿主 = 游戏测试.开工(端口: 服务器.端口);
        宿主.全部执行("call 底部按钮控制.收支统计按钮_方法");
        宿主.等到(() => 游戏管理器.单例.改造排行字符 != "");

        string uid = 游戏管理器.单例.玩家.玩家uid;
        Assert.Equal($"1. {uid} 0\n", 游戏管理器.单例.订单数量排行字符);
        // Uploaded at 开工, before the main scene's one-time 1000.
        Assert.Equal($"1. {uid} 200\n", 游戏管理器.单例.存款排行字符);
        Assert.Contains(uid, 游戏管理器.单例.准时率排行字符);
        宿主.全部执行("call 游戏主场景.订单数量排行按钮_方法");
        Assert.Equal(游戏管理器.单例.订单数量排行字符, 游戏主场景.单例.玩家排行_标签.text);
    }

    [Fact]
    public void 七夕日期_显示活动按钮_只加一次十次抽奖()
    {
        using var 服务器 = 游戏测试.启动服务器(日期: "20210815");
        游戏测试.开工(端口: 服务器.端口);
        string 目录 = Application.persistentDataPath;
        Assert.True(游戏主场景.单例.节日活动按钮.activeSelf);
        Assert.Equal((10, "20210815"), (游戏管理器.单例.玩家.int10005, 游戏管理器.单例.玩家.string10000));

        // Starting again from the same folder with the same date must not add the ten draws a
        // second time.
        游戏测试.开工(目录, 端口: 服务器.端口);
        Assert.True(游戏主场景.单例.节日活动按钮.activeSelf);
        Assert.Equal(10, 游戏管理器.单例.玩家.int10005);
    }

    [Fact]
    public void 打包1003_代码uid和六个数()
    {
        游戏管理器.单例 = new GameObject().AddComponent<游戏管理器>();
        游戏管理器.单例.玩家 = new 游戏数据空间.玩家数据 { 玩家uid = "骑手", 订单数量 = 20, 超时订单 = 3, 存款 = 12.5f, int10000 = 2 };
        游戏管理器.单例.游戏.游戏次数 = 4;

        byte[] 包 = 网络数据处理.数据打包_方法(1003);

        // The packet is 4 bytes of code, 6 bytes of UTF-8 for the two-character uid, and 40 more
        // bytes. The asserted fields start at byte 18, leaving bytes 10 to 17 unchecked.
        Assert.Equal(4 + 6 + 40, 包.Length);
        Assert.Equal(1003, BitConverter.ToInt32(包, 0));
        Assert.Equal("骑手", Encoding.UTF8.GetString(包, 4, 6));
        Assert.Equal((4, 20), (BitConverter.ToInt32(包, 18), BitConverter.ToInt32(包, 22)));
        // This is the on-time rate, (20 − 3) / 20 = 0.85.
        Assert.Equal(0.85, BitConverter.ToDouble(包, 26), 6);
        Assert.Equal((12.5, 2.0), (BitConverter.ToDouble(包, 34), BitConverter.ToDouble(包, 42)));
    }

    [Fact]
    public void 拆包1004_短包和错误长度丢弃()
    {
        游戏管理器.单例 = new GameObject().AddComponent<游戏管理器>();
        // Builds a packet from int headers followed by the four bytes of "abcd".
        byte[] 包(params int[] 头) => 头.SelectMany(BitConverter.GetBytes).Concat(Encoding.UTF8.GetBytes("abcd")).ToArray();

        // Three lengths, five lengths or a negative length must all be dropped. Four lengths of 1
        // give one letter to each ranking, in the order asserted below.
        网络数据处理.数据拆包_方法(包(1004, 1, 1, 1));
        网络数据处理.数据拆包_方法(包(1004, 1, 1, 1, 2));
        网络数据处理.数据拆包_方法(包(1004, -1, 1, 1, 1));
        Assert.Equal("", 游戏管理器.单例.订单数量排行字符);

        网络数据处理.数据拆包_方法(包(1004, 1, 1, 1, 1));
        Assert.Equal(new[] { "a", "b", "c", "d" }, new[] { 游戏管理器.单例.订单数量排行字符, 游戏管理器.单例.准时率排行字符, 游戏管理器.单例.存款排行字符, 游戏管理器.单例.改造排行字符 });
    }
}
