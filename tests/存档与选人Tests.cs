/*
 * Covers start-up without a server, the start scene, hiring into the five player slots, choosing
 * and deleting a slot, and starting work with the chosen player. A slot counts as empty when its
 * 玩家uid is a single space.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using 游戏数据空间;

public class 存档与选人Tests
{
    [Fact]
    public void 无服务器启动_进开始场景并存档_游戏次数为1()
    {
        string 目录 = 游戏测试.新目录();
        游戏测试.到开始场景(目录);

        // No server was started, so the network switch must be off, yet the save must still be
        // written with one play counted.
        Assert.False(网络.网络管理.网络状态_开关);
        Assert.True(File.Exists(游戏测试.存档(目录)));
        Assert.Equal(1, 游戏管理器.单例.游戏.游戏次数);
        Assert.Equal(1, JsonUtility.FromJson<游戏数据>(File.ReadAllText(游戏测试.存档(目录))).游戏次数);
    }

    [Fact]
    public void 开始场景背景图_一次只走一趟()
    {
        var 宿主 = 游戏测试.到开始场景();
        // After 30 seconds the background must sit between 2700 and 2751, having moved across once
        // and stopped.
        宿主.等待(30f);
        Assert.InRange(游戏测试.找<开始场景>().背景图_物体.transform.localPosition.x, 2700f, 2751f);
    }

    [Fact]
    public void 入职填第一个空格子_五格满了提示()
    {
        var 宿主 = 游戏测试.到开始场景();
        宿主.全部执行("call 开始场景.入职按钮_方法", "call 入职场景.入职按钮_方法");
        var 格子 = 游戏管理器.单例.游戏.玩家;
        Assert.NotEqual(" ", 格子[0].玩家uid);
        Assert.Equal((200f, 3), (格子[0].存款, 格子[0].接单上限));
        Assert.Equal(" ", 格子[1].玩家uid);

        // The first hire filled slot 0, so five more hires fill the four free slots with distinct
        // uids, and the fifth finds all slots full.
        for (int i = 0; i < 5; i++) 宿主.全部执行("call 入职场景.入职按钮_方法");
        Assert.DoesNotContain(游戏管理器.单例.游戏.玩家, 玩家 => 玩家.玩家uid == " ");
        Assert.Equal(5, 游戏管理器.单例.游戏.玩家.Select(玩家 => 玩家.玩家uid).Distinct().Count());
        Assert.Contains("提示: 角色格子满了!", 宿主.执行("show"));
    }

    [Fact]
    public void 选人开工_进主场景用那个玩家_还清备用金()
    {
        玩家数据 选中 = null;
        游戏测试.开工(开工之前: () =>
        {
            选中 = 游戏管理器.单例.游戏.玩家[0];
            选中.string10007 = "1";
        });

        Assert.Same(选中, 游戏管理器.单例.玩家);
        // 200 to start, 500 repaid, then the main scene's one-time 1000.
        Assert.Equal(700, 选中.存款);
        Assert.Equal("0", 选中.string10007);
    }

    [Fact]
    public void 删掉选中的角色_开工不用空格子()
    {
        var 宿主 = 游戏测试.到开始场景();
        // Makes three hires, ticks slot 2 and deletes it. Starting work must then stay in 选人场景
        // rather than enter with the emptied slot.
        宿主.全部执行("call 开始场景.入职按钮_方法", "call 入职场景.入职按钮_方法", "call 入职场景.入职按钮_方法", "call 入职场景.入职按钮_方法",
            "call 入职场景.开工按钮_方法", "set 选人场景.选择角色组[2].isOn true", "wait 0.2",
            "call 选人场景.删除存档按钮_方法", "call 选人场景.删除确定按钮_犯法", "call 选人场景.开工按钮_方法");
        Assert.Equal("选人场景", Engine.SceneName);
        Assert.Equal(" ", 游戏管理器.单例.游戏.玩家[2].玩家uid);
    }

    [Fact]
    public void 删除格子_后面的前移()
    {
        var 宿主 = 游戏测试.到开始场景();
        宿主.全部执行("call 开始场景.入职按钮_方法", "call 入职场景.入职按钮_方法", "call 入职场景.入职按钮_方法");
        // Marks slot 1 so that the shift down after deleting slot 0 can be seen. The freed places
        // must have age 22 in the reloaded save.
        游戏管理器.单例.游戏.玩家[1].年龄 = 30;
        宿主.全部执行("call 入职场景.开工按钮_方法", "set 选人场景.选择角色组[0].isOn true",
            "call 选人场景.删除存档按钮_方法", "call 选人场景.删除确定按钮_犯法");

        Assert.Equal(30, 游戏管理器.单例.游戏.玩家[0].年龄);
        Assert.Equal(" ", 游戏管理器.单例.游戏.玩家[1].玩家uid);
        Assert.Single(游戏测试.找<ToggleGroup>().GetComponentsInChildren<Toggle>());
        数据处理.数据反序列化_方法(游戏测试.存档(Application.persistentDataPath));
        Assert.Equal(new[] { 30, 22, 22, 22, 22 }, 游戏管理器.单例.游戏.玩家.Select(p => p.年龄));
    }
}
