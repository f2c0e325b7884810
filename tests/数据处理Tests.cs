/*
 * Checks 数据处理 on its own, using Engine.Reset and a bare 游戏管理器 instead of scenes. The tests cover
 * saving and reading back 游戏数据, saving the game of the current player, and the text and level
 * conversions.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using 游戏数据空间;

// The game keeps static state (singletons, the network flags), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class 数据处理Tests
{
    [Fact]
    public void 存档读回保留五个格子_空格uid和玩家字段()
    {
        Engine.Reset();
        游戏管理器.单例 = new GameObject().AddComponent<游戏管理器>();
        var 游戏 = new 游戏数据 { 游戏次数 = 3, 游戏时间 = 12.5f };
        // Only slot 1 is filled, so the other slots must come back as empty slots whose uid is a
        // single space.
        游戏.玩家[1] = new 玩家数据 { 玩家uid = "abc", 存款 = 123.5f, 订单数量 = 7, string10007 = "2", int10005 = 4 };
        游戏.玩家[1].用户评价.Add("好评");
        string 地址 = Path.GetTempFileName();

        数据处理.数据序列化_方法(地址, 游戏);
        数据处理.数据反序列化_方法(地址);

        var 读回 = 游戏管理器.单例.游戏;
        Assert.Equal(5, 读回.玩家.Length);
        Assert.Equal(" ", 读回.玩家[0].玩家uid);
        Assert.Equal(" ", 读回.玩家[4].玩家uid);
        Assert.Equal((3, 12.5f), (读回.游戏次数, 读回.游戏时间));
        var 玩家 = 读回.玩家[1];
        Assert.Equal(("abc", 123.5f, 7, "2", 4), (玩家.玩家uid, 玩家.存款, 玩家.订单数量, 玩家.string10007, 玩家.int10005));
        Assert.Equal(new[] { "好评" }, 玩家.用户评价);
    }

    [Fact]
    public void 游戏存档保存当前玩家所在的游戏()
    {
        Engine.Reset();
        游戏管理器.单例 = new GameObject().AddComponent<游戏管理器>();
        // The current player is slot 2 of the game, so the save must carry that slot's changed
        // deposit.
        游戏管理器.单例.玩家 = 游戏管理器.单例.游戏.玩家[2];
        游戏管理器.单例.玩家.存款 = 99;
        string 地址 = Path.GetTempFileName();

        数据处理.游戏存档_方法(地址);
        游戏管理器.单例.游戏 = new 游戏数据();
        数据处理.数据反序列化_方法(地址);

        Assert.Equal(99, 游戏管理器.单例.游戏.玩家[2].存款);
    }

    /// <summary>
    /// 3723.5 seconds is 1 h 2 min 3.5 s, and the half second is dropped from the text.
    /// </summary>
    [Fact]
    public void 秒数转时间文本() => Assert.Equal("01:02:03", 数据处理.秒数转时间文本(3723.5f));

    [Fact]
    public void 订单状态文字() =>
        Assert.Equal(new[] { "未领取", "取货中", "配送中", "超时", "完成" }, new[] { 0, 1, 2, 3, 4 }.Select(数据处理.订单状态转文本));

    /// <summary>
    /// 5000 orders stay at the top level, which is 10.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(15, 1)]
    [InlineData(5000, 10)]
    public void 单量转等级从0起_最高10级(int 订单数量, int 等级) => Assert.Equal(等级, 数据处理.玩家单量转等级(订单数量));
}
