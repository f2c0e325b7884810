/*
 * Drives the main scene through 游戏测试 and a 游戏宿主. Each test starts a game with 开工, often chaining
 * 接单 so the player holds orders, sends "call", "set" and "wait" commands, and then checks
 * 游戏管理器.单例, 游戏主场景.单例 and the labels of the windows. The tests shrink 配送时间 or 配送距离, or raise 速度, so
 * that pickups, deliveries and timeouts all happen within short waits.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 主场景Tests
{
    static 游戏数据空间.玩家数据 玩家 => 游戏管理器.单例.玩家;
    static 游戏数据空间.外卖订单 第一单 => 游戏管理器.单例.玩家订单[0];
    /// <summary>
    /// Reads the message of a prompt window, which is expected on the Text of the window's second
    /// child.
    /// </summary>
    static string 文本(GameObject 窗口) => 窗口.transform.GetChild(1).GetComponent<Text>().text;

    [Fact]
    public void 系统补偿只给一次()
    {
        游戏测试.开工();
        // The save folder from the first start is reused, so the second 开工 loads that save. The
        // compensation must not be paid again: the deposit stays at 1200 and no prompt shows.
        string 存档目录 = Application.persistentDataPath;
        Assert.True(游戏主场景.单例.系统补偿_界面.activeSelf);
        Assert.Equal((1200f, 15f, 1f), (玩家.存款, 游戏管理器.单例.车辆改造卡, 玩家.float10007));

        游戏测试.开工(存档目录);
        Assert.Equal(1200f, 玩家.存款);
        Assert.False(游戏主场景.单例.提示窗口_父物体.activeSelf);
    }

    [Fact]
    public void 十秒后订单进大厅()
    {
        var 宿主 = 游戏测试.开工();
        Assert.Empty(游戏管理器.单例.系统订单);
        // Waits up to 15 for the first hall entry to appear. The hall must then hold between 2 and
        // 20 orders, with one child per order.
        宿主.等到(() => 游戏主场景.单例.订单大厅_父物体.transform.childCount > 0, 15);
        Assert.InRange(游戏管理器.单例.系统订单.Count, 2, 20);
        Assert.Equal(游戏管理器.单例.系统订单.Count, 游戏主场景.单例.订单大厅_父物体.transform.childCount);
    }

    [Fact]
    public void 接单_上限和精力耐力不足时拒绝()
    {
        var 宿主 = 游戏测试.开工().接单();
        // State 1 is the value that 数据处理.订单状态转文本 maps to 取货中.
        Assert.Equal(1, 第一单.订单状态);
        Assert.Single(游戏主场景.单例.配送订单_父物体.GetComponentsInChildren<配送服务订单>());

        // With one order already held, a limit of 1 is reached, so a second grab must open the
        // limit window.
        玩家.接单上限 = 1;
        宿主.全部执行("call 底部按钮控制.订单大厅按钮_方法", "call 订单大厅抢单.抢单按钮功能");
        Assert.True(游戏主场景.单例.接单上限提醒_界面.activeSelf);

        // The limit is raised so that only the zero energy can block the grab, and the refusal
        // must leave one order.
        玩家.接单上限 = 3;
        玩家.精力 = 0;
        宿主.全部执行("call 订单大厅抢单.抢单按钮功能");
        Assert.True(游戏主场景.单例.玩家精力耐力不足_界面.activeSelf);
        Assert.Single(游戏管理器.单例.玩家订单);
    }

    [Fact]
    public void 取餐送达_领奖励_订单数量加一()
    {
        var 宿主 = 游戏测试.开工().接单();
        // A speed of 1000 lets each trip finish within the 0.3 wait.
        玩家.速度 = 1000;
        float 奖励 = 第一单.配送奖励, 存款 = 玩家.存款;

        宿主.全部执行("call 配送服务订单.我要取餐_按钮", "wait 0.3");
        Assert.True(游戏主场景.单例.进行取餐提醒_界面.activeSelf);
        宿主.全部执行("call 游戏主场景.进行取餐按钮_方法", "call 配送服务订单.我要送餐_按钮", "wait 0.3");
        Assert.Equal(2, 第一单.订单状态);
        Assert.True(游戏主场景.单例.进行送达提醒_界面.activeSelf);
        宿主.全部执行("call 游戏主场景.进行送达按钮_方法");

        Assert.Empty(游戏管理器.单例.玩家订单);
        Assert.Equal(存款 + 奖励, 玩家.存款);
        Assert.Equal(1, 玩家.订单数量);
    }

    [Fact]
    public void 送达一单时另一单超时_两个配送条目都去掉()
    {
        var 宿主 = 游戏测试.开工().接单().接单();
        // A distance of 0 lets the first order be delivered at once, and a time of 0 makes the
        // second one time out in the same 0.2 wait. Both entries must go, and one timeout must be
        // counted.
        第一单.配送距离 = 0;
        游戏管理器.单例.玩家订单[1].配送时间 = 0;
        宿主.全部执行("call 游戏主场景.进行送达按钮_方法", "wait 0.2");
        Assert.Empty(游戏管理器.单例.玩家订单);
        Assert.Empty(游戏主场景.单例.配送订单_父物体.GetComponentsInChildren<配送服务订单>());
        Assert.Equal(1, 玩家.超时订单);
    }

    [Fact]
    public void 一单超时_去取另一单的路上不停下()
    {
        var 宿主 = 游戏测试.开工().接单().接单();
        // #1 picks the second order entry, the same way the hall tests pick entries by list index.
        // The first order then times out while the player is heading for the second, and 玩家状态 must
        // stay at 1.
        宿主.全部执行("call 配送服务订单#1.我要取餐_按钮");
        第一单.配送时间 = 0;
        宿主.全部执行("wait 0.2");
        Assert.Equal(1, 玩家控制器.单例.玩家状态);
    }

    [Fact]
    public void 放弃订单扣10元()
    {
        var 宿主 = 游戏测试.开工().接单();
        宿主.全部执行("call 配送服务订单.打开放弃订单提示窗口_方法");
        Assert.True(游戏主场景.单例.确定放弃订单_界面.activeSelf);
        宿主.全部执行("call 游戏主场景.确定放弃订单_按钮");
        Assert.Empty(游戏管理器.单例.玩家订单);
        Assert.Empty(游戏主场景.单例.配送订单_父物体.GetComponentsInChildren<配送服务订单>());
        // This is the starting 1200 less the 10 charged for giving up the order.
        Assert.Equal(1190f, 玩家.存款);
    }

    [Fact]
    public void 加时卡加600_没卡时失败()
    {
        var 宿主 = 游戏测试.开工().接单();
        宿主.全部执行("call 配送服务订单.我要加时_方法");
        Assert.Equal("当前订单加时失败,加时卡是否拥有?", 文本(游戏主场景.单例.加时卡使用_界面));

        游戏管理器.单例.玩家加时卡 = 1;
        float 时间 = 第一单.配送时间;
        宿主.全部执行("call 配送服务订单.我要加时_方法");
        // Expected to be 599 above the time read before the call, which is the card's 600 less 1.
        Assert.Equal(时间 + 600 - 1, 第一单.配送时间);
        Assert.Equal(0, 游戏管理器.单例.玩家加时卡);
        Assert.Equal("当前订单加时成功", 文本(游戏主场景.单例.加时卡使用_界面));
    }

    [Fact]
    public void 超时无超时卡_扣奖励记超时()
    {
        var 宿主 = 游戏测试.开工().接单();
        float 奖励 = 第一单.配送奖励;
        // A time of 1 runs out within the 0.2 wait. Without a card, the order's reward is taken
        // from the 1200.
        第一单.配送时间 = 1;
        宿主.等待(0.2f);
        Assert.Empty(游戏管理器.单例.玩家订单);
        Assert.Equal(1200 - 奖励, 玩家.存款);
        Assert.Equal(1, 玩家.超时订单);
    }

    [Fact]
    public void 超时有超时卡_免罚并用掉一张()
    {
        var 宿主 = 游戏测试.开工().接单();
        游戏管理器.单例.玩家超时卡 = 1;
        第一单.配送时间 = 1;
        宿主.等待(0.2f);
        Assert.Empty(游戏管理器.单例.玩家订单);
        Assert.True(游戏主场景.单例.超时卡使用_界面.activeSelf);
        Assert.Equal((0f, 1200f, 0), (游戏管理器.单例.玩家超时卡, 玩家.存款, 玩家.超时订单));
    }

    [Fact]
    public void 接走大厅最后一单_配送条目写明这一单()
    {
        var 宿主 = 游戏测试.开工();
        宿主.等到(() => 游戏主场景.单例.订单大厅_父物体.transform.childCount > 0, 15);
        // Keeps only the order at index 0, so the grab takes the last order in the hall.
        游戏管理器.单例.系统订单.RemoveRange(1, 游戏管理器.单例.系统订单.Count - 1);
        float 奖励 = 游戏管理器.单例.系统订单[0].配送奖励;
        宿主.全部执行("call 底部按钮控制.订单大厅按钮_方法", "call 订单大厅抢单.抢单按钮功能");

        var 条目 = 游戏主场景.单例.配送订单_父物体.transform.GetChild(0);
        // The reward is shown with two decimals, so 12.5 would appear as "配送奖励:12.50元".
        Assert.Equal("配送奖励:" + 奖励.ToString("0.00") + "元", 条目.GetChild(3).GetComponent<Text>().text);
    }

    [Fact]
    public void 后接的单取餐更近_每个配送条目写自己的奖励()
    {
        var 宿主 = 游戏测试.开工();
        宿主.等到(() => 游戏主场景.单例.订单大厅_父物体.transform.childCount > 1, 15);
        var 大厅 = 游戏管理器.单例.系统订单;
        // Grabs the farthest pickup first and the nearest second. Each index is computed when its
        // command string is built, against 系统订单 as it stands at that moment.
        宿主.全部执行("call 底部按钮控制.订单大厅按钮_方法", $"call 订单大厅抢单#{大厅.IndexOf(大厅.MaxBy(t => t.取餐距离))}.抢单按钮功能");
        宿主.全部执行($"call 订单大厅抢单#{大厅.IndexOf(大厅.MinBy(t => t.取餐距离))}.抢单按钮功能", "call 底部按钮控制.配送订单按钮_方法");

        var 条目 = 游戏主场景.单例.配送订单_父物体.transform;
        for (int i = 0; i < 2; i++)
            Assert.Equal("配送奖励:" + 游戏管理器.单例.玩家订单[i].配送奖励.ToString("0.00") + "元", 条目.GetChild(i).GetChild(3).GetComponent<Text>().text);
    }

    [Fact]
    public void 玩家属性面板()
    {
        var 宿主 = 游戏测试.开工();
        // 25 orders are expected to give level 2, a limit shown as 05, and a progress bar at 0.2.
        玩家.订单数量 = 25;
        宿主.全部执行("call 底部按钮控制.玩家属性按钮_方法");
        var 属性 = 游戏测试.找<玩家属性>();
        Assert.Equal("[2]骑手", 属性.骑手等级_标签.text);
        Assert.Equal("接单上限:05", 属性.玩家接单上限_标签.text);
        Assert.Equal(0.2f, 属性.玩家经验值_进度条.value);
    }

    [Fact]
    public void 底部按钮切换面板()
    {
        var 宿主 = 游戏测试.开工();
        var 底部 = 游戏测试.找<底部按钮控制>();
        var 面板 = new[] { 底部.玩家属性_面板, 底部.订单大厅_面板, 底部.配送订单_面板, 底部.收支统计_面板, 底部.商店购买_面板 };
        var 按钮 = new[] { "玩家属性按钮_方法", "订单大厅按钮_方法", "配送订单按钮_方法", "收支统计按钮_方法", "商店购买按钮_方法" };
        for (int i = 0; i < 5; i++)
        {
            宿主.全部执行("call 底部按钮控制." + 按钮[i]);
            Assert.Equal(i, 游戏主场景.单例.底部按钮序号);
            // Only panel i may be active after button i is pressed.
            Assert.Equal(new[] { i }, Enumerable.Range(0, 5).Where(j => 面板[j].activeSelf));
        }
    }

    [Fact]
    public void 地图缩放()
    {
        var 宿主 = 游戏测试.开工();
        宿主.全部执行("call 订单和地图交互.玩家点击地图按钮_方法");
        // The map button sets the camera size to 100 and the player's scale to 20. The slider then
        // sets the camera size directly.
        Assert.Equal(100, Camera.main.orthographicSize);
        Assert.Equal(20, 游戏主场景.单例.玩家_物体.transform.localScale.x);

        宿主.全部执行("set 订单和地图交互.地图缩放_拖动条.value 50");
        Assert.Equal(50, Camera.main.orthographicSize);
    }

    [Fact]
    public void 收工_加工作时间_还备用金_存档退出()
    {
        var 宿主 = 游戏测试.开工();
        // Five ad points are set before the backup-fund purchase, which must set string10007 to
        // "1".
        游戏管理器.单例.玩家广告点 = 5;
        宿主.全部执行("call 底部按钮控制.商店购买按钮_方法", "call 商店购买脚本.无息备用金购买_方法");
        Assert.Equal("1", 玩家.string10007);

        宿主.全部执行("call 游戏主场景.确定收工按钮_方法");
        Assert.True(宿主.已结束);
        // 收工 must end the host and write the save. When it is read back, the first slot holds 700,
        // which is 500 under the starting 1200, and string10007 is back at "0".
        游戏数据空间.数据处理.数据反序列化_方法(游戏测试.存档(Application.persistentDataPath));
        var 存档玩家 = 游戏管理器.单例.游戏.玩家[0];
        Assert.Equal((700f, "0"), (存档玩家.存款, 存档玩家.string10007));
        Assert.True(游戏管理器.单例.游戏.游戏时间 > 0);
    }
}
