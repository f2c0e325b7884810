using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game: loads the first scene, runs the frames and carries out
/// the player's typed commands, one frame after each.
/// </summary>
public class 游戏宿主
{
    public const float 帧步长 = 0.1f;

    public 游戏宿主(string 存档目录, EndPoint 服务器地址, int 版本号)
    {
        Engine.Reset();
        Time.deltaTime = 帧步长;
        Directory.CreateDirectory(存档目录);
        Application.persistentDataPath = 存档目录;
        网络.网络管理.服务器地址 = 服务器地址;
        场景构建.版本号 = 版本号;
        Engine.SceneBuilder = 场景构建.构建;
        SceneManager.LoadScene("数据读取场景");
        Engine.RunFrame();
    }

    public bool 已结束 => Engine.QuitRequested;

    /// <summary>Carries out one command line and returns what it shows.</summary>
    public string 执行(string 命令行)
    {
        var 部分 = 命令行.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (部分.Length == 0) return "";
        string 输出;
        try
        {
            switch (部分[0])
            {
                case "show": 输出 = 屏幕(); break;
                case "call": 输出 = 调用(部分[1], 部分.Skip(2).ToArray()); break;
                case "set": 输出 = 设置(部分[1], string.Join(" ", 部分.Skip(2))); break;
                case "wait": 等待(float.Parse(部分[1], CultureInfo.InvariantCulture)); return "";
                case "quit": Application.Quit(); return "";
                default: return "命令: show | call 类型[#n].成员路径 [参数…] | set 类型[#n].成员路径 值 | wait 秒 | quit\n";
            }
        }
        catch (TargetInvocationException e) { 输出 = "异常: " + e.InnerException + "\n"; }
        catch (Exception e) { 输出 = "错误: " + e.Message + "\n"; }
        运行一帧();
        return 输出;
    }

    public void 等待(float 秒)
    {
        for (float 时间 = 0; 时间 < 秒 - 帧步长 / 2 && !已结束; 时间 += 帧步长) 运行一帧();
    }

    // Network replies arrive on other threads in real time, so each frame also lets a little
    // real time pass. A scene that has just been built gets its first frame at once, so that its
    // Start has run before the next command, as in Unity.
    static void 运行一帧()
    {
        string 场景 = Engine.SceneName;
        Engine.RunFrame();
        Thread.Sleep(2);
        if (Engine.SceneName != 场景) 运行一帧();
    }

    // The screen: the scene's name and every active Text in it.
    static string 屏幕() =>
        "场景: " + Engine.SceneName + "\n" + string.Concat(活动物体().SelectMany(g => g.GetComponents<Text>())
            .Select(t => "  " + t.gameObject.name + ": " + t.text.Replace("\n", " / ") + "\n"));

    static IEnumerable<GameObject> 活动物体()
    {
        var 待查 = new Stack<Transform>(Engine.Roots.Select(g => g.transform).Reverse());
        while (待查.Count > 0)
        {
            var 当前 = 待查.Pop();
            if (!当前.gameObject.activeSelf) continue;
            yield return 当前.gameObject;
            for (int i = 当前.childCount - 1; i >= 0; i--) 待查.Push(当前.GetChild(i));
        }
    }

    // "类型#n.成员.成员": the n-th active component of that type, then its members in turn.
    static (object 对象, string 成员) 找到(string 路径)
    {
        var 段 = 路径.Split('.');
        var 头 = 段[0].Split('#');
        int 序号 = 头.Length > 1 ? int.Parse(头[1]) : 0;
        object 对象 = 活动物体().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == 头[0]).ElementAtOrDefault(序号)
            ?? throw new ArgumentException("找不到 " + 段[0]);
        foreach (var 名称 in 段.Skip(1).Take(段.Length - 2)) 对象 = 取值(对象, 名称);
        return (对象, 段[段.Length - 1]);
    }

    static object 取值(object 对象, string 名称)
    {
        var 索引 = 名称.Split('[', ']');
        var 类型 = 对象.GetType();
        object 值 = 类型.GetField(索引[0])?.GetValue(对象) ?? 类型.GetProperty(索引[0])?.GetValue(对象)
            ?? throw new ArgumentException("找不到成员 " + 索引[0]);
        return 索引.Length > 1 ? ((IList)值)[int.Parse(索引[1])] : 值;
    }

    static string 调用(string 路径, string[] 参数)
    {
        var (对象, 方法名) = 找到(路径);
        var 方法 = 对象.GetType().GetMethods().FirstOrDefault(m => m.Name == 方法名 && m.GetParameters().Length == 参数.Length)
            ?? throw new ArgumentException("找不到方法 " + 方法名);
        var 实参 = 方法.GetParameters().Select((p, i) => 转换(参数[i], p.ParameterType)).ToArray();
        方法.Invoke(对象, 实参);
        return "";
    }

    static string 设置(string 路径, string 值)
    {
        var (对象, 成员) = 找到(路径);
        var 类型 = 对象.GetType();
        var 字段 = 类型.GetField(成员);
        if (字段 != null) 字段.SetValue(对象, 转换(值, 字段.FieldType));
        else
        {
            var 属性 = 类型.GetProperty(成员) ?? throw new ArgumentException("找不到成员 " + 成员);
            属性.SetValue(对象, 转换(值, 属性.PropertyType));
        }
        return "";
    }

    static object 转换(string 值, Type 类型) => Convert.ChangeType(值, 类型, CultureInfo.InvariantCulture);
}
