/*
 * Tests the shop panel. Each test enters it through 进商店, which starts a game and presses the shop
 * button, then buys goods, runs the speed-modification timer or the lottery, and reads the results
 * from the player's fields and the Text of the prompts. The expected prices follow from the 1200
 * the game starts with, and the lottery tests seed UnityEngine.Random so that each draw is fixed.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 商店Tests
{
    static 游戏数据空间.玩家数据 玩家 => 游戏管理器.单例.玩家;
    static string 文本(GameObject 窗口) => 窗口.transform.GetChild(1).GetComponent<Text>().text;

    static 游戏宿主 进商店()
    {
        var 宿主 = 游戏测试.开工();
        宿主.全部执行("call 底部按钮控制.商店购买按钮_方法");
        return 宿主;
    }

    [Fact]
    public void 买自行车成功_买摩托车存款不够()
    {
        var 宿主 = 进商店();
        var 商店 = 游戏测试.找<商店购买脚本>();
        宿主.全部执行("call 商店购买脚本.自行车购买_方法");
        // The bicycle costs 500 (1200 to 700) and sets the speed to 1.5. Its item object must be
        // destroyed, so it compares equal to null.
        Assert.Equal((1.5f, 700f), (玩家.速度, 玩家.存款));
        Assert.StartsWith("购买商品成功", 文本(商店.购买商品提示_物体));
        Assert.True(商店.自行车商品_物体 == null);

        宿主.全部执行("call 商店购买脚本.摩托车购买_方法");
        Assert.Equal("购买商品失败,存款不够", 文本(商店.购买商品提示_物体));
        Assert.Equal(1.5f, 玩家.速度);
    }

    [Fact]
    public void 车祸治疗_提示写进购买提示_成功后存档()
    {
        var 宿主 = 进商店();
        var 商店 = 游戏测试.找<商店购买脚本>();
        宿主.全部执行("call 商店购买脚本.车祸治疗购买_方法");
        Assert.Equal("购买商品失败,存款不够", 文本(商店.购买商品提示_物体));

        // Even with 150000 the purchase still fails with the same text, until energy, endurance
        // and health drop to 1. The success then costs 100000, and the save file must already show
        // the new deposit.
        玩家.存款 = 150000;
        宿主.全部执行("call 商店购买脚本.车祸治疗购买_方法");
        Assert.Equal("购买商品失败,存款不够", 文本(商店.购买商品提示_物体));
        玩家.精力 = 玩家.耐力 = 玩家.健康度 = 1;
        宿主.全部执行("call 商店购买脚本.车祸治疗购买_方法");
        Assert.Equal("购买商品成功\n 您的状态恢复了", 文本(商店.购买商品提示_物体));
        Assert.Equal((50000f, 10f), (玩家.存款, 玩家.精力));
        游戏数据空间.数据处理.数据反序列化_方法(游戏测试.存档(Application.persistentDataPath));
        Assert.Equal(50000f, 游戏管理器.单例.游戏.玩家[0].存款);
    }

    [Fact]
    public void 速度改造三秒后成功()
    {
        var 宿主 = 进商店();
        宿主.全部执行("call 速度改造脚本.改造按钮_方法");
        // The modification costs 50 and succeeds only after about three seconds: it is not done at
        // 2.5 but is done by 3.5.
        Assert.Equal(1150f, 玩家.存款);
        宿主.等待(2.5f);
        Assert.Equal(0, 玩家.int10000);
        宿主.等待(1f);
        Assert.Equal((1, 0.1f), (玩家.int10000, 玩家.float10000));
        Assert.Equal("恭喜你!\n改造成功∧_∧", 游戏测试.找<速度改造脚本>().改造提示_标签.text);
    }

    [Fact]
    public void 抽奖_金币和广告次数兑换_抽一次()
    {
        var 宿主 = 进商店();
        宿主.全部执行("call 活动抽奖脚本.金币兑换按钮_方法");
        // The gold exchange costs 99 for one draw. Seven ad counts buy another draw, leaving
        // int10006 at 0.
        Assert.Equal((1101f, 1), (玩家.存款, 玩家.int10005));

        宿主.全部执行("call 活动抽奖脚本.广告点兑换按钮_方法");
        Assert.Equal("购买失败,当前广告累计次数不足!累计剩余0次", 文本(游戏主场景.单例.通用提醒窗口_界面));
        玩家.int10006 = 7;
        宿主.全部执行("call 活动抽奖脚本.广告点兑换按钮_方法");
        Assert.Equal((0, 2), (玩家.int10006, 玩家.int10005));

        UnityEngine.Random.InitState(1);
        宿主.全部执行("call 活动抽奖脚本.抽奖按钮方法_");
        Assert.StartsWith("中奖码:", 文本(游戏主场景.单例.通用提醒窗口_界面));
        // Nothing won this time: one draw spent, one more towards the seven that give two draws.
        Assert.Equal((1, 1), (玩家.int10005, 玩家.int10004));
    }

    [Fact]
    public void 改造卡按钮_用到三张后退卡()
    {
        var 宿主 = 进商店();
        游戏管理器.单例.车辆改造卡 = 10;
        // Four presses on ten cards expect the label to show 2 and 8 cards to remain, so the
        // number of cards taken matches the label.
        for (int i = 0; i < 4; i++) 宿主.全部执行("call 速度改造脚本.改造卡按钮_方法");
        Assert.Equal("改造卡[2]", 游戏测试.找<速度改造脚本>().改造卡使用数量_标签.text);
        Assert.Equal(8f, 游戏管理器.单例.车辆改造卡);
    }

    [Fact]
    public void 三张卡改造后_再按改造卡用上一张()
    {
        var 宿主 = 进商店();
        游戏管理器.单例.车辆改造卡 = 10;
        for (int i = 0; i < 3; i++) 宿主.全部执行("call 速度改造脚本.改造卡按钮_方法");
        宿主.全部执行("call 速度改造脚本.改造按钮_方法");
        // The modification uses three cards (10 to 7), and one more press takes another, leaving 6
        // cards and a label of 1.
        宿主.等待(3.5f);
        宿主.全部执行("call 速度改造脚本.改造卡按钮_方法");
        Assert.Equal("改造卡[1]", 游戏测试.找<速度改造脚本>().改造卡使用数量_标签.text);
        Assert.Equal(6f, 游戏管理器.单例.车辆改造卡);
    }

    [Fact]
    public void 只有抽中的改造卡_按改造卡用抽中的()
    {
        var 宿主 = 进商店();
        游戏管理器.单例.车辆改造卡 = 0;
        玩家.float10002 = 2;
        // With two won cards and no bought ones, three presses end with the label at 2 and both
        // counts at 0.
        for (int i = 0; i < 3; i++) 宿主.全部执行("call 速度改造脚本.改造卡按钮_方法");
        Assert.Equal("改造卡[2]", 游戏测试.找<速度改造脚本>().改造卡使用数量_标签.text);
        Assert.Equal((0f, 0f), (游戏管理器.单例.车辆改造卡, 玩家.float10002));
    }

    [Fact]
    public void 抽中7张改造卡_改造卡数量加7()
    {
        var 宿主 = 进商店();
        玩家.int10005 = 1;
        UnityEngine.Random.InitState(37);
        宿主.全部执行("call 活动抽奖脚本.抽奖按钮方法_");
        Assert.EndsWith("恭喜你获得7张改造卡!", 文本(游戏主场景.单例.通用提醒窗口_界面));
        // This is the 15 starting cards plus the 7 won.
        Assert.StartsWith("改造卡[22]", 游戏测试.找<速度改造脚本>().改造卡数量_标签.text);
    }

    [Fact]
    public void 抽中七夕皮肤_已有皮肤时多一次抽奖()
    {
        var 宿主 = 进商店();
        玩家.int10005 = 2;
        UnityEngine.Random.InitState(81);
        宿主.全部执行("call 活动抽奖脚本.抽奖按钮方法_");
        Assert.EndsWith("恭喜你获得七夕皮肤!", 文本(游戏主场景.单例.通用提醒窗口_界面));
        Assert.Equal(("七夕皮肤", 1), (玩家.string10006, 玩家.int10005));

        // The same seed wins the skin again. Because the skin is already owned, the spent draw is
        // given back, so int10005 stays at 1.
        UnityEngine.Random.InitState(81);
        宿主.全部执行("call 活动抽奖脚本.抽奖按钮方法_");
        Assert.Equal(1, 玩家.int10005);
    }

    [Fact]
    public void 看广告得一个广告点()
    {
        var 宿主 = 进商店();
        宿主.全部执行("call 商店购买脚本.我要看广告_方法", "wait 0.2");
        // After the 0.2 wait, the point must be counted in both fields and rewardAd must be null.
        Assert.Equal(1, 游戏管理器.单例.玩家广告点);
        Assert.Equal(1, 玩家.int10006);
        Assert.Null(广告管理器.单例.rewardAd);
    }

    [Fact]
    public void 一键加群打开地址()
    {
        var 宿主 = 游戏测试.到开始场景();
        // Console.Out is swapped out to capture the OpenURL line and restored in finally, so that
        // later tests still write to the console.
        var 原输出 = Console.Out;
        var 输出 = new StringWriter();
        Console.SetOut(输出);
        try { 宿主.全部执行("call 一键加群按钮.按钮.onClick.Invoke"); }
        finally { Console.SetOut(原输出); }
        Assert.Contains("OpenURL: mqqopensdkapi://bizAgent/qm/qr?url=", 输出.ToString());
    }
}
