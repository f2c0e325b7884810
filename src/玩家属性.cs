/*
 * Shows the shared player's stats in a panel: the level that 数据处理.玩家单量转等级 derives from completed
 * orders, the order counts, the on-time rate, savings and the meters. Each refresh also writes
 * 接单上限 back as level + 3, so this script updates the order limit at Start and on every frame while
 * the panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class 玩家属性 : MonoBehaviour
{
    public Text 骑手等级_标签;
    public Slider 玩家经验值_进度条;
    public Slider 玩家健康度_进度条;
    public Slider 玩家耐力_进度条;
    public Slider 玩家精力_进度条;
    public Text 玩家完成的订单_标签;
    public Text 玩家超时的订单_标签;
    public Text 玩家的订单准时率_标签;
    public Text 玩家存款_标签;
    public Text 玩家耐力值_标签;
    public Text 玩家速度值_标签;
    public Text 玩家健康度_标签;
    public Text 玩家精力_标签;
    public Text 玩家接单上限_标签;
    public bool 面板_开关;
    void Start()
    {
        刷新玩家属性_();
    }
    public void 刷新玩家属性_()
    {
        骑手等级_标签.text = "[" + 游戏数据空间.数据处理.玩家单量转等级(游戏管理器.单例.玩家.订单数量) + "]骑手";
        游戏管理器.单例.玩家.接单上限 = 游戏数据空间.数据处理.玩家单量转等级(游戏管理器.单例.玩家.订单数量) + 3;

        // The level divided by 10 sets the bar, e.g. level 4 gives 0.4.
        玩家经验值_进度条.value = (游戏数据空间.数据处理.玩家单量转等级(游戏管理器.单例.玩家.订单数量))/10f;
        玩家完成的订单_标签.text = "完成订单:\n" + 游戏管理器.单例.玩家.订单数量.ToString();
        玩家超时的订单_标签.text = "超时订单:\n" + 游戏管理器.单例.玩家.超时订单.ToString();
        // With no finished orders the label keeps its old text and no division by zero happens;
        // e.g. 20 done and 3 late shows 85.00%.
        if (游戏管理器.单例.玩家.订单数量 != 0)
        {
            玩家的订单准时率_标签.text = "准时率:\n" + ((游戏管理器.单例.玩家.订单数量*1f - 游戏管理器.单例.玩家.超时订单*1f)/ (游戏管理器.单例.玩家.订单数量 * 1f)*100f).ToString("00.00") + "%";
        }

        玩家存款_标签.text = "存款:" + 游戏管理器.单例.玩家.存款.ToString(".00")+"元";
        玩家耐力值_标签.text = "耐力:"+游戏管理器.单例.玩家.耐力.ToString("00.00");
        玩家耐力_进度条.value = 游戏管理器.单例.玩家.耐力 / 10f;
        玩家速度值_标签.text = "速度:" + 游戏管理器.单例.玩家.速度.ToString("00.00") + "改造加成[" + 游戏管理器.单例.玩家.float10000.ToString("00.00") + "]";
        玩家健康度_标签.text = "健康度:" + 游戏管理器.单例.玩家.健康度.ToString("00.00");
        玩家健康度_进度条.value = 游戏管理器.单例.玩家.健康度/100f;
        玩家精力_标签.text = "精力:" + 游戏管理器.单例.玩家.精力.ToString("00.00");
        玩家精力_进度条.value = 游戏管理器.单例.玩家.精力/10f;
        玩家接单上限_标签.text = "接单上限:" + 游戏管理器.单例.玩家.接单上限.ToString("00");
    }
    public void 面板开关_按钮()
    {
        // The flag is flipped and then applied, so it must start out matching the object's active
        // state.
        面板_开关 = !面板_开关;
        gameObject.SetActive(面板_开关);
    }
    void Update()
    {
        if(transform.gameObject.activeSelf == true)
        {
            刷新玩家属性_();
        }

    }
}
