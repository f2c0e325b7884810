/*
 * Loads or creates the save file at startup, counts the launch and saves again, then checks the
 * server in two timed stages. Stage one sends message 1001 and polls an online flag held outside
 * this class for about three seconds; if the flag turns on, stage two sends 1002 and polls a
 * version-match flag the same way. Going offline or matching versions leads to the start scene,
 * while a mismatch shows the update window, whose two buttons finish the flow.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using 网络;
using 游戏数据空间;

public class 数据读取场景 : MonoBehaviour
{
    // 编辑特性
    public GameObject 更新提示_窗口;
    private string 地址 = "";
    private void Start()
    {
        try
        {
            // 1.玩家本地资源加载
            地址 = Application.persistentDataPath + "/存档.ssssss";
            本地存档检查_方法(地址);
            // On a first launch the new record starts at zero, so the saved count becomes 1.
            游戏管理器.单例.游戏.游戏次数++; // 游戏资料录入
            数据处理.数据序列化_方法(地址, 游戏管理器.单例.游戏);
            // 2.玩家本地连接网络 的主要目的是通过协同程序变更游戏状态锁
            try
            {
                网络管理.启动服务器_方法();
                网络管理.发送消息到服务器(网络数据处理.数据打包_方法(1001));
                StartCoroutine(服务器状态通信());
            }
            catch (System.Exception)
            {
                SceneManager.LoadScene("开始场景");
            }
        }
        catch (System.Exception)
        {
            throw;
        }
    }


    // 服务器状态通信
    IEnumerator 服务器状态通信()
    {
        float 计时 = 0;
        // Each pass waits 0.1 s, so the window is about 30 passes; the summed float may land just
        // above or below 3, changing the count by one.
        while (计时 <= 3)
        {                                                            //这里只有没联网吧玩家送走的作用,如果玩家在线则失去其约束作用
            yield return new WaitForSeconds(0.1f); // 设置循环间隔时间
            计时 += 0.1f; // 时间累加
            if (Mathf.Approximately(计时, 1.5f)) 网络管理.发送消息到服务器(网络数据处理.数据打包_方法(1001));
            if (网络数据处理.服务器在线_开关)                       //  联网后,开始判断版本(联网,玩家无法离开)
            {
                print("当前服务器在线,开始检查版本");
                网络管理.发送消息到服务器(网络数据处理.数据打包_方法(1002));
                网络管理.网络状态_开关 = true;
                StartCoroutine(服务器版本通信());
                break;
            }

        }
        //让玩家单机
        if (网络数据处理.服务器在线_开关 == false)
        {
            // Runs only when the window ran out without the online flag turning on.
            print("当前服务器不在线,开始单机游戏");
            网络管理.网络状态_开关 = false;
            SceneManager.LoadScene("开始场景");
        }

    }

    // 服务器版本通信
    IEnumerator 服务器版本通信()
    {
        float 计时 = 0;
        while (计时 <= 3)
        {
            yield return new WaitForSeconds(0.1f); // 设置循环间隔时间
            计时 += 0.1f; // 时间累加
            if (Mathf.Approximately(计时, 1.5f)) 网络管理.发送消息到服务器(网络数据处理.数据打包_方法(1002));

            if (网络数据处理.本地云端版本_对比)
            {
                print("当前本地云端版本一致,开始开始游戏");
                SceneManager.LoadScene("开始场景");
                break;
            }

        }
        if (网络数据处理.本地云端版本_对比 == false)
        {
            更新提示_窗口.SetActive(true);
            print("当前本地云端版本不一致,引导更新游戏.");
        }
    }


    #region ---更新区----
    //1.确定更新按钮
    public void 确定更新按钮_方法()
    {
        Application.OpenURL("https://www.taptap.com/app/YOUR_APP_ID");
        Application.Quit();
    }

    //2.放弃更新按钮
    public void 放弃更新按钮_方法()
    {
        更新提示_窗口.SetActive(false);
        SceneManager.LoadScene("开始场景");
    }
    #endregion


    #region ---接地区---

    // 本地存档检查方法
    private void 本地存档检查_方法(string 地址)
    {
        if (File.Exists(地址))  // 文件存在
        {
            数据处理.数据反序列化_方法(地址);
        }
        else
        {
            // The handle from File.Create is closed at once so the serializer can open the file
            // for writing.
            File.Create(地址).Close();
            游戏管理器.单例.游戏 = new 游戏数据()
            {
                游戏时间 = 0,
                游戏次数 = 0,
            };
            数据处理.数据序列化_方法(地址, 游戏管理器.单例.游戏);
        }

    }
    #endregion
}
