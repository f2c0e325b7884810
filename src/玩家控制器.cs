/*
 * Moves the player marker toward 玩家目标, which the order buttons set, and draws a two-point line
 * from the marker to that target. Start registers 单例, places the marker at the map centre from
 * 游戏主场景's size and picks the skin sprite from string10006. Update moves the marker only while 玩家状态
 * is above zero, 精力 is positive, an order is held and the target is not yet reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class 玩家控制器 : MonoBehaviour
{
    public GameObject 地图层_父物体;
    public static 玩家控制器 单例;
    public Vector2 玩家目标;
    public Transform 形象精灵;
    private float 距离 = 0;
    public int 玩家状态;
    public LineRenderer 订单辅助线;
    public Sprite[] 玩家皮肤;
    void Start()
    {
        单例 = this;
        订单辅助线.positionCount = 2;
        玩家皮肤_方法();
        transform.position = new Vector2(游戏主场景.单例.地图宽高值/2f, 游戏主场景.单例.地图宽高值/2f);
    }
    public void 玩家皮肤_方法()
    {
        //判断玩家使用的皮肤,对玩家的形象进行刷新
        if (游戏管理器.单例.玩家.string10006 == "普通" || 游戏管理器.单例.玩家.string10006 == "")
        {
            // Empty or "普通" uses the first sprite; any other unmatched name leaves the current
            // sprite unchanged.
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = 玩家皮肤[0];
        }
        else if (游戏管理器.单例.玩家.string10006 == "龙舟")
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = 玩家皮肤[1];
        }
        else if (游戏管理器.单例.玩家.string10006 == "七夕皮肤")
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = 玩家皮肤[2];
        }
    }
    public void 刷新订单线_方法()
    {
        地图层_父物体.transform.position = new Vector3(0, 0, 20);
        订单辅助线.SetPosition(0, transform.position);
        订单辅助线.SetPosition(1, 玩家目标);
        地图层_父物体.transform.position = new Vector3(0, 0, 21);
    }
    public void 前往目标_方法(Vector2 玩家目标, float 距离)
    {
        if (游戏管理器.单例.玩家.int10007 >= 1)
        {
            // With int10007 at 1 or more the base speed is 4 instead of 速度, and float10000 is
            // added either way; e.g. 速度 2 with a 0.3 bonus moves 2.3 units a second.
            transform.position = Vector3.MoveTowards(transform.position, 玩家目标, Time.deltaTime * (4 + 游戏管理器.单例.玩家.float10000));
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, 玩家目标, Time.deltaTime * (游戏管理器.单例.玩家.速度 + 游戏管理器.单例.玩家.float10000));
        }
        if (玩家目标.x > transform.position.x)
        {
            形象精灵.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (玩家目标.x < transform.position.x)
        {
            形象精灵.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
    void Update()
    {
        if (玩家状态 > 0 && 游戏管理器.单例.玩家.精力 > 0)
        {
            距离 = (玩家目标 - (Vector2)transform.position).magnitude;
            // MoveTowards lands exactly on the target, so the distance reaches 0 and both movement
            // and line updates stop there.
            if (游戏管理器.单例.玩家订单.Count > 0 && 距离 > 0)
            {
                前往目标_方法(玩家目标, 距离);
                订单辅助线.SetPosition(0, transform.position);
                订单辅助线.SetPosition(1, 玩家目标);
            }
        }

    }
}
