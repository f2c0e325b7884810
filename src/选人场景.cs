/*
 * Character-select screen for five save slots. It builds one toggle card for each slot whose uid
 * is not a single space and tracks the selected slot each frame. Starting work settles any
 * outstanding reserve-fund debt, saves, makes the slot the current player and loads the main
 * scene; deleting a slot shifts later slots down.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 选人场景 : MonoBehaviour
{
    public GameObject 选人模板;
    public GameObject 选人模板_父物体;

    /// <summary>
    /// Indexed by save slot, not by card order, so empty slots leave gaps in 模板组 and 选择角色组.
    /// </summary>
    public GameObject[] 模板组 = new GameObject[5];
    public Toggle[] 选择角色组 = new Toggle[5];
    /// <summary>
    /// Defaults to 0 until a toggle is on, so the buttons act on slot 0 if nothing has been picked.
    /// </summary>
    int 选择的序号;

    public GridLayoutGroup 网格布局组;
    public GameObject 删除确定面板_物体;
    public bool 删除确定面板_开关;

    void Start()
    {
        生成模板_方法();
    }

    void 生成模板_方法()
    {
        if (选人模板_父物体.transform.childCount > 0)
        {
            for (int i = 0; i < 选人模板_父物体.transform.childCount; i++)
            {
                Destroy(选人模板_父物体.transform.GetChild(i).gameObject);
            }
        }
        // Cards share the parent's ToggleGroup, so only one can be on at a time.
        for (int i = 0; i < 5; i++)
        {
            if (游戏管理器.单例.游戏.玩家[i].玩家uid != " ")
            {
                GameObject 模板 = Instantiate(选人模板);
                模板组[i] = 模板;
                选择角色组[i] = 模板.GetComponent<Toggle>();
                模板.transform.SetParent(选人模板_父物体.transform);
                模板.GetComponent<Toggle>().group = 选人模板_父物体.GetComponent<ToggleGroup>();
                模板.transform.GetChild(0).GetComponent<Text>().text = "玩家年龄:" + 游戏管理器.单例.游戏.玩家[i].年龄.ToString() + "\n玩家存款:" + 游戏管理器.单例.游戏.玩家[i].存款.ToString() + "\n玩家订单数量:" + 游戏管理器.单例.游戏.玩家[i].订单数量.ToString() + "\n玩家创建时间:\n" + 游戏管理器.单例.游戏.玩家[i].创建时间.ToString() + "\n玩家上次游戏时间:\n" + 游戏管理器.单例.游戏.玩家[i].上次游戏时间.ToString();
            }
        }
    }

    /// <summary>
    /// Runs every frame. It shows child 1 as the selection marker on the card that is on, hides it
    /// on the others, and records that card's slot.
    /// </summary>
    void 检测toggle_方法()
    {
        for (int i = 0; i < 选择角色组.Length; i++)
        {
            if (选择角色组[i] != null && 选择角色组[i].isOn == true)
            {
                模板组[i].transform.GetChild(1).gameObject.SetActive(true);
                选择的序号 = i;
            }
            else if (选择角色组[i] != null && 选择角色组[i].isOn == false)
            {
                模板组[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    public void 开工按钮_方法()
    {
        // Only a slot whose uid is not a single space can be started.
        if (游戏管理器.单例.游戏.玩家[选择的序号].玩家uid != " ")
        {
            // The timestamp uses a 12-hour clock with no AM/PM marker.
            游戏管理器.单例.游戏.玩家[选择的序号].上次游戏时间 = System.DateTime.Now.ToString("yyyy-M-d h:m");
            if (游戏管理器.单例.游戏.玩家[选择的序号].string10007 == null)
            {
                游戏管理器.单例.游戏.玩家[选择的序号].string10007 = 0 + "";
                if (游戏管理器.单例.游戏.玩家[选择的序号].string10007 != 0 + "")
                {
                    游戏管理器.单例.游戏.玩家[选择的序号].存款 -= int.Parse(游戏管理器.单例.游戏.玩家[选择的序号].string10007) * 500;
                }
            }
            else if (游戏管理器.单例.游戏.玩家[选择的序号].string10007 != 0 + "")
            {
                游戏管理器.单例.游戏.玩家[选择的序号].存款 -= int.Parse(游戏管理器.单例.游戏.玩家[选择的序号].string10007) * 500;
                游戏管理器.单例.游戏.玩家[选择的序号].string10007 = 0 + "";
            }
            // Saves all slots before making the chosen one the active player and telling the
            // server with message 1003.
            游戏数据空间.数据处理.数据序列化_方法(Application.persistentDataPath + "/存档.ssssss", 游戏管理器.单例.游戏);
            游戏管理器.单例.玩家 = 游戏管理器.单例.游戏.玩家[选择的序号];
            if (网络.网络管理.网络状态_开关)
                网络.网络管理.发送消息到服务器(网络.网络数据处理.数据打包_方法(1003));
            SceneManager.LoadScene("游戏主场景");
        }
    }
    public void 返回按钮_方法()
    {
        SceneManager.LoadScene("开始场景");
    }
    public void 删除存档按钮_方法()
    {
        删除确定面板_开关 = !删除确定面板_开关;
        删除确定面板_物体.SetActive(删除确定面板_开关);
    }

    /// <summary>
    /// Removes the selected slot and appends a fresh 玩家数据, so the slot count is unchanged and later
    /// slots move up one. It then rebuilds the cards, hides the confirm panel and saves.
    /// </summary>
    public void 删除确定按钮_犯法()
    {
        if (游戏管理器.单例.游戏.玩家.Length != 0 && !游戏管理器.单例.游戏.玩家[选择的序号].玩家uid.Equals(""))
        {
            List<游戏数据空间.玩家数据> 临时 = new List<游戏数据空间.玩家数据>(游戏管理器.单例.游戏.玩家);
            临时.RemoveAt(选择的序号);
            临时.Add(new 游戏数据空间.玩家数据());
            游戏管理器.单例.游戏.玩家 = 临时.ToArray();
            生成模板_方法();
            删除确定面板_物体.SetActive(false);
            游戏数据空间.数据处理.数据序列化_方法(Application.persistentDataPath + "/存档.ssssss", 游戏管理器.单例.游戏);
        }
    }

    private void Update()
    {
        检测toggle_方法();
    }
}
