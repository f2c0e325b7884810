/*
 * Runs the delivery map scene: Start lays out a 200×200 tile grid with random restaurant icons,
 * and Update refreshes the labels and advances the order clocks every frame. Every 10 seconds the
 * order pool in 游戏管理器.单例.系统订单 is cleared and refilled by a coroutine, which then rebuilds the
 * order hall list. Accepted orders live in 游戏管理器.单例.玩家订单. Their 订单状态 goes from 1 (accepted) to 2
 * (picked up, set by 进行取餐按钮_方法) to 3 (delivered), and 更新地图上面订单_方法 redraws their map icons from
 * that state. Most button handlers open a child panel under 提示窗口_父物体 or change the player's save
 * data and then write it to 存档.ssssss.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;
using 游戏数据空间;

public class 游戏主场景 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can reach this scene from their own Start.
    /// </summary>
    public static 游戏主场景 单例;

    public GameObject 订单大厅_父物体;
    public GameObject 订单大厅_模板;
    public GameObject 配送订单_模板;
    public GameObject 配送订单_父物体;

    public GameObject 地图层_父对象;
    public GameObject 玩家_物体;
    public GameObject 地图图标;
    public GameObject 地图图标层_父对象;

    public GameObject 放弃订单父物体;
    public GameObject 节日活动按钮;
    /// <summary>
    /// Index used both as a child index under 放弃订单父物体 and as an index into 玩家订单, so the two must
    /// stay in the same order.
    /// </summary>
    public int 放弃订单序号;

    /// <summary>
    /// Holds six icon prefabs, matching the random values 0–5 that Start uses to pick one.
    /// </summary>
    public GameObject[] 地图图标组 = new GameObject[6];
    /// <summary>
    /// Side length of the grid in tiles; Start makes 地图宽高值² tiles, 40000 for 200.
    /// </summary>
    public int 地图宽高值 = 200;

    public Text 玩家耐力值_标签;
    public Text 玩家速度值_标签;
    public Text 玩家健康度_标签;
    public Text 玩家精力_标签;
    public Text 玩家排行_标签;
    //------------------------------
    //界面集合
    public GameObject 提示窗口_父物体;

    public GameObject 接单上限提醒_界面;
    public GameObject 请先取餐提醒_界面;
    public GameObject 进行取餐提醒_界面;
    public GameObject 进行送达提醒_界面;
    public GameObject 确定收工提醒_界面;
    public GameObject 超时卡使用_界面;
    public GameObject 加时卡使用_界面;
    public GameObject 玩家精力耐力不足_界面;
    public GameObject 确定放弃订单_界面;
    public GameObject 系统补偿_界面;
    public GameObject 通用提醒窗口_界面;
    public GameObject 广告加载提示_界面;
    //------------------------------
    //地图图标层
    public GameObject 图标层_父物体;
    public GameObject 订单送餐位置_物体;
    public GameObject 订单取餐位置_物体;
    //------------------------------
    //精简地图
    public GameObject 精简地图_父物体;
    public GameObject 精简取餐位置_物体;
    public GameObject 精简送餐位置_物体;
    public GameObject 精简玩家_父物体;
    public GameObject 精简玩家位置_物体;
    //------------------------------
    //UI
    public Text 大厅订单数量_标签;
    public Text 配送订单数量_标签;
    public Text 订单刷新倒计时_标签;
    public Text 玩家存款_标签;
    public Text 剩余抽奖次数_标签;
    //------------------------------
    public GameObject 订单大厅详细地址_物体;

    public Sprite[] 玩家皮肤;

    public float 订单刷新计时器;
    public float 订单生成计时器;

    public Text 当局游戏时间_标签;
    /// <summary>
    /// Session time in game seconds; it advances at ten times real time.
    /// </summary>
    public float 当局游戏时间记录;
    /// <summary>
    /// Deliveries counted in this scene only; it resets after each 耐力 deduction.
    /// </summary>
    public int 完成订单统计;
    public int 随机生成单数;

    public bool 拖动触发;
    /// <summary>
    /// One-based order number written onto each map icon; equal to the order's position in 玩家订单
    /// plus one.
    /// </summary>
    public int 地图图标计数;
    public int 底部按钮序号;
    /// <summary>
    /// Number of game hours already charged against 精力; the next charge comes when the session time
    /// passes 3600 × (count + 1).
    /// </summary>
    public int 精力扣除计数;

    private void Awake()
    {
        单例 = this;
    }

    /// <summary>
    /// Filled x-major by Start, so index = x × 地图宽高值 + y; for example, index 201 is (1, 1).
    /// </summary>
    public List<Vector2> 游戏地图坐标 = new List<Vector2>();
    /// <summary>
    /// Builds the whole map once. Tile world positions equal their grid coordinates, so one world
    /// unit is one tile.
    /// </summary>
    void Start()
    {
        底部按钮序号 = 2;
        节日活动商店_方法();

        系统补偿_方法();
        int 计数 = 0;
        for (int x = 0; x < 地图宽高值; x++)
        {
            for (int y = 0; y < 地图宽高值; y++)
            {
                游戏地图坐标.Add(new Vector2(x, y));
                GameObject 赋值 = Instantiate(地图图标);
                赋值.transform.SetParent(地图层_父对象.transform, false);
                赋值.transform.position = new Vector3(游戏地图坐标[计数].x, 游戏地图坐标[计数].y, 地图层_父对象.transform.position.z);
                赋值.isStatic = true;

                //添加地图上的餐馆图标
                int 乱值 = UnityEngine.Random.Range(0, 50);
                if (乱值 <= 5)
                {
                    GameObject 餐馆 = Instantiate(地图图标组[乱值]);
                    餐馆.transform.SetParent(地图图标层_父对象.transform, false);
                    餐馆.transform.position = new Vector3(游戏地图坐标[计数].x, 游戏地图坐标[计数].y, 地图图标层_父对象.transform.position.z);
                }
                计数++;
            }
        }
        // Starts the scene with an empty order pool; the first batch appears only after the
        // 10-second timer in 玩家订单刷新_方法 fires.
        游戏管理器.单例.系统订单.Clear();
    }

    /// <summary>
    /// Requests the festival status with message 1005 when online, then blocks the calling thread
    /// for one second before reading 节日活动名称.
    /// </summary>
    public void 节日活动商店_方法()
    {
        if (网络.网络管理.网络状态_开关)
            网络.网络管理.发送消息到服务器(网络.网络数据处理.数据打包_方法(1005));

        System.Threading.Thread.Sleep(1000);
        switch (游戏管理器.单例.节日活动名称)
        {
            case "七夕":
                单例.节日活动按钮.SetActive(true);
                // Grants the bonus at most once for each distinct 服务器时间 value stored in
                // string10000. int10005 is the remaining draw count shown by 剩余抽奖次数_标签.
                if (游戏管理器.单例.服务器时间 != 游戏管理器.单例.玩家.string10000)
                {
                    游戏管理器.单例.玩家.int10005 += 10;
                    游戏管理器.单例.玩家.string10000 = 游戏管理器.单例.服务器时间;
                    数据处理.游戏存档_方法(Application.persistentDataPath + "/存档.ssssss");
                }
                break;
            default:
                break;
        }
    }

    public void 系统补偿_方法()
    {
        // float10007 of 0 means the compensation has not been paid. Setting it to 1 and saving
        // makes the grant one-time for each save.
        if (游戏管理器.单例.玩家.float10007 == 0)
        {
            提示窗口_父物体.SetActive(true);
            系统补偿_界面.SetActive(true);
            游戏管理器.单例.玩家.存款 += 1000f;
            游戏管理器.单例.车辆改造卡 += 15f;
            游戏管理器.单例.玩家.float10007 = 1f;
            数据处理.游戏存档_方法(Application.persistentDataPath + "/存档.ssssss");
        }
    }

    /// <summary>
    /// Adds 随机生成单数 + 1 orders, because the loop runs until the count drops below zero; Range(1, 20)
    /// gives 1–19, so 2–20 orders are added. Each try waits 0.01 s, and a rejected pick does not
    /// decrement the count.
    /// </summary>
    IEnumerator 生成订单_方法()
    {
        随机生成单数 = UnityEngine.Random.Range(1, 20);
        while (随机生成单数 >= 0)
        {
            yield return new WaitForSeconds(0.01f);
            // Indices 0–9999 cover only the first 10000 entries, which by the x-major fill are x
            // 0–49 with any y.
            int 随机1 = UnityEngine.Random.Range(0, 10000);
            int 随机2 = UnityEngine.Random.Range(0, 10000);
            // Distances are map units × 10 and are shown in metres; for example, 200 units apart
            // gives 2000.
            float 订单距离 = (游戏地图坐标[随机1] - 游戏地图坐标[随机2]).magnitude * 10;
            float 玩家距离 = ((Vector2)玩家_物体.transform.position - 游戏地图坐标[随机1]).magnitude * 10;
            // A pickup is accepted only if it is 15–500 map units from the player (150–5000 after
            // scaling).
            if (玩家距离 < 5000 && 玩家距离 > 150 && 游戏地图坐标[随机1].x <= 地图宽高值 && 游戏地图坐标[随机1].y <= 地图宽高值 && 游戏地图坐标[随机2].x <= 地图宽高值 && 游戏地图坐标[随机2].y <= 地图宽高值)
            {
                游戏管理器.单例.系统订单.Add(new 外卖订单
                {
                    订单状态 = 0,
                    取餐地址 = 游戏地图坐标[随机1],
                    取餐距离 = 玩家距离,
                    送餐地址 = 游戏地图坐标[随机2],
                    配送距离 = 订单距离,
                    配送时间 = (30 + 订单距离 / 1000 * 10) * 60,
                    配送奖励 = 5 + 订单距离 / 1000 * 2,
                });
                随机生成单数--;
            }
        }

        // Sorting by pickup distance puts the nearest orders first in the hall.
        游戏管理器.单例.系统订单 = 游戏管理器.单例.系统订单.OrderBy(t => t.取餐距离).ToList();
        订单大厅生成_方法();
    }

    //订单大厅生成
    public void 订单大厅生成_方法()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs and every old card gets removed.
        for (int i = 0; i < 订单大厅_父物体.transform.childCount; i++)
        {
            Destroy(订单大厅_父物体.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < 游戏管理器.单例.系统订单.Count; i++)
        {
            // Only orders whose pickup is within 500 raw map units of the player get a card. This
            // compares raw units, not the ×10 metres stored in 取餐距离.
            if ((游戏管理器.单例.系统订单[i].取餐地址 - (Vector2)玩家_物体.transform.position).magnitude <= 500)
            {
                游戏管理器.单例.系统订单 = 游戏管理器.单例.系统订单.OrderBy(t => t.取餐距离).ToList();

                GameObject 赋值 = Instantiate(订单大厅_模板);
                // The template's child layout is fixed: 0 is time, 1 is delivery, 2 is pickup, 3
                // is reward and 5 is a mini-map. The mini-map's children 0/1/2 are the player,
                // pickup and drop-off markers, placed at world coordinates × 2.
                订单大厅详细地址_物体 = 赋值.transform.GetChild(5).gameObject;
                赋值.transform.SetParent(订单大厅_父物体.transform);
                赋值.transform.GetChild(0).GetComponent<Text>().text = "配送时间:" + 数据处理.秒数转时间文本(游戏管理器.单例.系统订单[i].配送时间);
                赋值.transform.GetChild(1).GetComponent<Text>().text = "送餐地址:" + 游戏管理器.单例.系统订单[i].送餐地址.ToString() + 游戏管理器.单例.系统订单[i].配送距离.ToString("0.0") + "米";
                赋值.transform.GetChild(2).GetComponent<Text>().text = "取餐地址:" + 游戏管理器.单例.系统订单[i].取餐地址.ToString() + 游戏管理器.单例.系统订单[i].取餐距离.ToString("0.0") + "米";
                赋值.transform.GetChild(3).GetComponent<Text>().text = "配送奖励:" + 游戏管理器.单例.系统订单[i].配送奖励.ToString("0.00") + "元";
                订单大厅详细地址_物体.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector3(玩家_物体.transform.position.x * 2, 玩家_物体.transform.position.y * 2);
                订单大厅详细地址_物体.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector3(游戏管理器.单例.系统订单[i].取餐地址.x * 2, 游戏管理器.单例.系统订单[i].取餐地址.y * 2);
                订单大厅详细地址_物体.transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector3(游戏管理器.单例.系统订单[i].送餐地址.x * 2, 游戏管理器.单例.系统订单[i].送餐地址.y * 2);
            }
        }
    }

    //实例化配送订单
    public void 实例化玩家订单_方法()
    {
        try
        {
            int 数索引 = 游戏管理器.单例.玩家订单.Count - 1;
            GameObject 模板 = Instantiate(配送订单_模板);
            模板.transform.SetParent(配送订单_父物体.transform);
            模板.transform.GetChild(0).GetComponent<Text>().text = "配送时间:" + 数据处理.秒数转时间文本(游戏管理器.单例.玩家订单[数索引].配送时间);
            模板.transform.GetChild(1).GetComponent<Text>().text = "送餐地址:" + 游戏管理器.单例.玩家订单[数索引].送餐地址.ToString() + 游戏管理器.单例.玩家订单[数索引].配送距离.ToString("0.0") + "米";
            模板.transform.GetChild(2).GetComponent<Text>().text = "取餐地址:" + 游戏管理器.单例.玩家订单[数索引].取餐地址.ToString() + 游戏管理器.单例.玩家订单[数索引].取餐距离.ToString("0.0") + "米";
            模板.transform.GetChild(3).GetComponent<Text>().text = "配送奖励:" + 游戏管理器.单例.玩家订单[数索引].配送奖励.ToString("0.00") + "元";
            模板.transform.GetChild(4).GetComponent<Text>().text = 数据处理.订单状态转文本(游戏管理器.单例.玩家订单[数索引].订单状态);
            模板.transform.GetChild(5).GetComponent<Text>().text = (数索引 + 1).ToString();
        }
        catch (System.Exception e)
        {
            print(e.Message);
        }

    }

    /// <summary>
    /// When 添加 is false, all full-map and mini-map order icons are removed before they are rebuilt
    /// from 玩家订单. When it is true, new icons are added on top of the existing ones.
    /// </summary>
    public void 更新地图上面订单_方法(bool 添加)
    {
        if (添加 == false)
        {
            if (图标层_父物体.transform.childCount > 0)
            {
                for (int i = 0; i < 图标层_父物体.transform.childCount; i++)
                {
                    Destroy(图标层_父物体.transform.GetChild(i).gameObject);
                }
            }
            if (精简地图_父物体.transform.childCount > 0)
            {
                for (int i = 0; i < 精简地图_父物体.transform.childCount; i++)
                {
                    Destroy(精简地图_父物体.transform.GetChild(i).gameObject);
                }
            }
        }
        if (游戏管理器.单例.玩家订单.Count > 0)
        {
            foreach (var item in 游戏管理器.单例.玩家订单)
            {
                // State 1 means accepted but not picked up, so both pickup and drop-off markers
                // are drawn. State 2 draws only the drop-off marker. Orders in any other state get
                // no icon.
                if (item.订单状态 == 1)
                {
                    item.订单序号 = 游戏管理器.单例.玩家订单.IndexOf(item) + 1;
                    GameObject 送餐物体1 = Instantiate(订单送餐位置_物体);
                    GameObject 取餐物体1 = Instantiate(订单取餐位置_物体);
                    GameObject 取餐物体2 = Instantiate(精简取餐位置_物体);
                    GameObject 送餐物体2 = Instantiate(精简送餐位置_物体);

                    // The full-map icons keep their local transform on parenting and are then
                    // moved to world positions that equal the tile coordinates.
                    送餐物体1.transform.SetParent(图标层_父物体.transform, false);
                    取餐物体1.transform.SetParent(图标层_父物体.transform, false);

                    取餐物体2.transform.SetParent(精简地图_父物体.transform);
                    送餐物体2.transform.SetParent(精简地图_父物体.transform);

                    送餐物体1.transform.position = new Vector3(item.送餐地址.x, item.送餐地址.y, 图标层_父物体.transform.position.z);
                    取餐物体1.transform.position = new Vector3(item.取餐地址.x, item.取餐地址.y, 图标层_父物体.transform.position.z);

                    // The mini-map uses UI anchored positions at twice the map coordinates, the
                    // same scale as the order hall's detail map.
                    取餐物体2.GetComponent<RectTransform>().anchoredPosition = (item.取餐地址 * 2);
                    送餐物体2.GetComponent<RectTransform>().anchoredPosition = (item.送餐地址 * 2);

                    取餐物体1.GetComponentInChildren<Text>().text = item.订单序号 + "";
                    送餐物体1.GetComponentInChildren<Text>().text = item.订单序号 + "";

                    item.取餐图标 = 取餐物体1;
                    item.配送图标 = 送餐物体1;
                }
                else if (item.订单状态 == 2)
                {
                    item.订单序号 = 游戏管理器.单例.玩家订单.IndexOf(item) + 1;
                    GameObject 送餐物体1 = Instantiate(订单送餐位置_物体);
                    GameObject 送餐物体2 = Instantiate(精简送餐位置_物体);

                    送餐物体1.transform.SetParent(图标层_父物体.transform, false);
                    送餐物体2.transform.SetParent(精简地图_父物体.transform);

                    送餐物体1.transform.position = new Vector3(item.送餐地址.x, item.送餐地址.y, 图标层_父物体.transform.position.z);
                    送餐物体2.GetComponent<RectTransform>().anchoredPosition = (item.送餐地址 * 2);

                    送餐物体1.GetComponentInChildren<Text>().text = item.订单序号 + "";
                    item.配送图标 = 送餐物体1;
                }
            }
        }
        拖动触发 = true;
    }

    public void 界面UI刷新_方法() //界面上面相关数据刷新
    {
        //地图右上角订单数量
        大厅订单数量_标签.text = 游戏管理器.单例.系统订单.Count.ToString();
        配送订单数量_标签.text = 游戏管理器.单例.玩家订单.Count.ToString();
        // The ".00" format has no leading zero, so 0.5 shows as ".50".
        玩家存款_标签.text = 游戏管理器.单例.玩家.存款.ToString(".00");
        当局游戏时间_标签.text = "今天已工作\n" + 数据处理.秒数转时间文本(当局游戏时间记录);

        玩家耐力值_标签.text = "耐力值:" + 游戏管理器.单例.玩家.耐力.ToString("0.00");
        玩家精力_标签.text = "精力值:" + 游戏管理器.单例.玩家.精力.ToString("0.00");
        玩家健康度_标签.text = "健康度:" + 游戏管理器.单例.玩家.健康度.ToString("0.00");
        玩家速度值_标签.text = "速度值:" + 游戏管理器.单例.玩家.速度.ToString("0.00") + "改造[" + 游戏管理器.单例.玩家.float10000.ToString("0.00") + "]";
        // Keeps the player's mini-map marker at world position × 2, matching the order markers.
        精简玩家位置_物体.GetComponent<RectTransform>().anchoredPosition = (玩家_物体.transform.position * 2);
        剩余抽奖次数_标签.text = "剩" + 游戏管理器.单例.玩家.int10005 + "次";
    }

    public void 接单上限提醒_方法()
    {
        提示窗口_父物体.SetActive(true);
        接单上限提醒_界面.SetActive(true);
    }
    public void 请先取餐提醒_方法()
    {
        提示窗口_父物体.SetActive(true);
        请先取餐提醒_界面.SetActive(true);
    }
    public void 进行取餐提醒_方法()
    {
        提示窗口_父物体.SetActive(true);
        进行取餐提醒_界面.SetActive(true);
    }
    public void 进行送达提醒_方法()
    {
        提示窗口_父物体.SetActive(true);
        进行送达提醒_界面.SetActive(true);
    }

    /// <summary>
    /// Marks as picked up the first order whose 取餐距离 is exactly 0. If none matches, FindIndex
    /// returns −1, and the resulting index exception is swallowed without changing anything.
    /// </summary>
    public void 进行取餐按钮_方法()
    {
        try
        {
            int i = 游戏管理器.单例.玩家订单.FindIndex(t => t.取餐距离 == 0);
            游戏管理器.单例.玩家订单[i].订单状态 = 2;
            更新地图上面订单_方法(false);
        }
        catch
        {
            //未获取到改餐馆取餐记录
        }
    }
    public void 进行送达按钮_方法()
    {
        // Needs an order whose 配送距离 is exactly 0; if none exists, indexing with −1 throws out of
        // this method before anything is saved.
        int i = 游戏管理器.单例.玩家订单.FindIndex(t => t.配送距离 == 0);
        游戏管理器.单例.玩家订单[i].订单状态 = 3;
        完成订单统计++;
        // The 耐力 penalty comes every (level × 3) deliveries in this session; at level 2 that is
        // every 6th delivery. The check is for equality, so the counter must hit the value
        // exactly.
        if (完成订单统计 == 数据处理.玩家单量转等级(游戏管理器.单例.玩家.订单数量) * 3)
        {
            完成订单统计 = 0;
            游戏管理器.单例.玩家.耐力--;
        }
        // int10007 is decremented but never taken below 0.
        if (游戏管理器.单例.玩家.int10007 >= 1)
        {
            游戏管理器.单例.玩家.int10007--;
        }
        数据处理.游戏存档_方法(Application.persistentDataPath + "/存档.ssssss");
    }
    public void 确定收工提醒_方法()
    {
        提示窗口_父物体.SetActive(true);
        确定收工提醒_界面.SetActive(true);
    }
    /// <summary>
    /// Ends the session: adds the session time to the total, deducts 500 for each reserve-fund
    /// claim (2 claims cost 1000), and stores the now-zero claim count in string10007 before saving
    /// and quitting.
    /// </summary>
    public void 确定收工按钮_方法()
    {
        游戏管理器.单例.游戏.游戏时间 += 当局游戏时间记录;
        游戏管理器.单例.玩家.存款 -= 500 * 游戏管理器.单例.玩家备用金领取次数;
        游戏管理器.单例.玩家备用金领取次数 = 0;
        游戏管理器.单例.玩家.string10007 = 游戏管理器.单例.玩家备用金领取次数.ToString();
        数据处理.游戏存档_方法(Application.persistentDataPath + "/存档.ssssss");
        Application.Quit();
    }

    public void 确定放弃订单_按钮()
    {
        // Removes the card and the order at the same index, then charges a 10 penalty, resets the
        // player state to 0 and redraws the map icons.
        Destroy(放弃订单父物体.transform.GetChild(放弃订单序号).gameObject);
        游戏管理器.单例.玩家订单.Remove(游戏管理器.单例.玩家订单[放弃订单序号]);
        玩家控制器.单例.玩家状态 = 0;
        游戏管理器.单例.玩家.存款 -= 10;
        更新地图上面订单_方法(false);
    }
    public void 通用提示窗口_方法(string 提示内容, int 奖励等级)
    {
        提示窗口_父物体.SetActive(true);
        通用提醒窗口_界面.SetActive(true);
        通用提醒窗口_界面.transform.GetChild(1).GetComponent<Text>().text = 提示内容;
        // Chooses which of children 2–4 is visible: 0 shows child 4, 1 shows child 2 and 2 shows
        // child 3. Any other value leaves them as they were.
        if (奖励等级 == 0)
        {
            通用提醒窗口_界面.transform.GetChild(2).gameObject.SetActive(false);
            通用提醒窗口_界面.transform.GetChild(3).gameObject.SetActive(false);
            通用提醒窗口_界面.transform.GetChild(4).gameObject.SetActive(true);
        }
        else if (奖励等级 == 1)
        {
            通用提醒窗口_界面.transform.GetChild(2).gameObject.SetActive(true);
            通用提醒窗口_界面.transform.GetChild(3).gameObject.SetActive(false);
            通用提醒窗口_界面.transform.GetChild(4).gameObject.SetActive(false);
        }
        else if (奖励等级 == 2)
        {
            通用提醒窗口_界面.transform.GetChild(2).gameObject.SetActive(false);
            通用提醒窗口_界面.transform.GetChild(3).gameObject.SetActive(true);
            通用提醒窗口_界面.transform.GetChild(4).gameObject.SetActive(false);
        }
    }

    public void 订单数量排行按钮_方法()
    {
        // An empty ranking string is shown as the network or data error text; the other three
        // ranking buttons follow the same rule.
        if (游戏管理器.单例.订单数量排行字符 != "")
        {
            玩家排行_标签.text = 游戏管理器.单例.订单数量排行字符;
        }
        else if (游戏管理器.单例.订单数量排行字符 == "")
        {
            玩家排行_标签.text = "网络错误或数据错误!";
        }
    }
    public void 准时率排行按钮_方法()
    {
        if (游戏管理器.单例.准时率排行字符 != "")
        {
            玩家排行_标签.text = 游戏管理器.单例.准时率排行字符;
        }
        else if (游戏管理器.单例.准时率排行字符 == "")
        {
            玩家排行_标签.text = "网络错误或数据错误!";
        }
    }
    public void 存款排行按钮_方法()
    {
        if (游戏管理器.单例.存款排行字符 != "")
        {
            玩家排行_标签.text = 游戏管理器.单例.存款排行字符;
        }
        else if (游戏管理器.单例.存款排行字符 == "")
        {
            玩家排行_标签.text = "网络错误或数据错误!";
        }
    }
    public void 改造排行按钮_方法()
    {
        if (游戏管理器.单例.改造排行字符 != "")
        {
            玩家排行_标签.text = 游戏管理器.单例.改造排行字符;
        }
        else if (游戏管理器.单例.改造排行字符 == "")
        {
            玩家排行_标签.text = "网络错误或数据错误!";
        }
    }

    public void 玩家订单刷新_方法()
    {
        // Each order tick happens after at least 0.1 s. The timer resets to 0 instead of carrying
        // over the excess, so at low frame rates there are fewer than 10 ticks per second.
        订单刷新计时器 += Time.deltaTime;
        当局游戏时间记录 += Time.deltaTime * 10;
        订单生成计时器 += Time.deltaTime;
        if (订单刷新计时器 >= 0.1f)
        {
            try
            {
                for (int i = 0; i < 游戏管理器.单例.玩家订单.Count; i++)
                {
                    // Subtracts one from each order's remaining time per tick, roughly 10 per real
                    // second, so an order of 3000 lasts about 300 real seconds.
                    游戏管理器.单例.玩家订单[i].配送时间 -= 1;
                    // Both distances are recomputed from the player's current position in the same
                    // ×10 scale, which is what the pickup and delivery buttons compare against 0.
                    游戏管理器.单例.玩家订单[i].取餐距离 = ((Vector2)玩家_物体.transform.position - 游戏管理器.单例.玩家订单[i].取餐地址).magnitude * 10;
                    游戏管理器.单例.玩家订单[i].配送距离 = ((Vector2)玩家_物体.transform.position - 游戏管理器.单例.玩家订单[i].送餐地址).magnitude * 10;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            订单刷新计时器 = 0;
            订单刷新倒计时_标签.text = (10 - 订单生成计时器).ToString("00.00");
        }
        if (订单生成计时器 >= 10)
        {
            游戏管理器.单例.系统订单.Clear();
            // The coroutine is started by its string name, so renaming 生成订单_方法 would stop order
            // generation.
            StartCoroutine("生成订单_方法");
            订单生成计时器 = 0;
        }
        // Session time runs at 10× real time, so this charge of 精力, 健康度 and 饱食度 fires about every
        // 360 real seconds, at most once per frame.
        if (当局游戏时间记录 > 3600 * (精力扣除计数 + 1))
        {
            精力扣除计数++;
            游戏管理器.单例.玩家.精力 -= 0.5f;
            游戏管理器.单例.玩家.健康度 -= 2;
            游戏管理器.单例.玩家饱食度 -= 30;
        }
    }

    /// <summary>
    /// Refreshes the labels before advancing timers, so labels show the values from the previous
    /// frame's tick.
    /// </summary>
    void Update()
    {
        界面UI刷新_方法();
        玩家订单刷新_方法();
    }
}
