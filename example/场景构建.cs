/*
 * Builds, in code, the objects of each scene the engine loads: the host hands 构建 to the engine,
 * which calls it by scene name once a load takes effect at the end of a frame. Each builder
 * creates GameObjects, adds the scripts' components and assigns their public fields. The helpers
 * create an object under a parent with a starting visibility, and 模板 takes an object out of the
 * scene as a prefab. 版本号 must be set before the data-reading scene is built, since that builder
 * copies it into 游戏管理器.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, in code, as Unity would build it from the scene file:
/// the scripts' components with their public fields wired and the children they index. Windows
/// and panels that the scripts show with SetActive(true) start hidden. There is no other layout.
/// </summary>
public static class 场景构建
{
    /// <summary>
    /// Copied into 游戏管理器 each time the data-reading scene is built; the host sets it from
    /// --version.
    /// </summary>
    public static int 版本号 = 1;

    public static void 构建(string 场景)
    {
        Console.WriteLine("== " + 场景 + " ==");
        // A name not listed here builds no objects.
        switch (场景)
        {
            case "数据读取场景": 数据读取场景(); break;
            case "开始场景": 开始场景(); break;
            case "入职场景": 入职场景(); break;
            case "选人场景": 选人场景(); break;
            case "简历场景": break;
            case "游戏主场景": 游戏主场景(); break;
        }
    }

    /// <summary>
    /// The 组件 types are attached by the GameObject constructor, before SetActive runs.
    /// worldPositionStays false keeps the local position under the parent. The engine awakes and
    /// starts only behaviours on objects active in the hierarchy, so scripts on hidden objects wait
    /// until shown.
    /// </summary>
    static GameObject 物体(string 名称, GameObject 父 = null, bool 显示 = true, params Type[] 组件)
    {
        var 物 = new GameObject(名称, 组件);
        if (父 != null) 物.transform.SetParent(父.transform, false);
        物.SetActive(显示);
        return 物;
    }
    /// <summary>
    /// The component is added after the object's visibility is set, so 组件&lt;玩家属性&gt;(…, null,
    /// false) yields a hidden panel whose script has not yet run.
    /// </summary>
    static T 组件<T>(string 名称, GameObject 父 = null, bool 显示 = true) where T : Component => 物体(名称, 父, 显示).AddComponent<T>();
    static Text 文本(string 名称, GameObject 父 = null) => 组件<Text>(名称, 父);
    // A hidden window whose child 1 is its Text, as the scripts index it.
    static GameObject 窗口(string 名称, GameObject 父)
    {
        var 窗 = 物体(名称, 父, false);
        // Created before 内容, which puts the Text at child index 1.
        物体("标题", 窗);
        文本("内容", 窗);
        return 窗;
    }
    // A hidden window that no script indexes; its words, as the scene carries them, are its name.
    static GameObject 提示框(string 名称, GameObject 父)
    {
        var 窗 = 物体(名称, 父, false);
        文本(名称, 窗).text = 名称;
        return 窗;
    }
    /// <summary>
    /// The object is created in the scene, then removed from the engine's roots and marked as a
    /// prefab, so its own scripts are never awoken or started.
    /// </summary>
    static GameObject 模板(string 名称, params Type[] 组件) => Engine.MakePrefab(物体(名称, null, true, 组件));
    /// <summary>
    /// The template's SpriteRenderer starts with a sprite instead of none.
    /// </summary>
    static GameObject 图标模板(string 名称) => 模板(名称, typeof(SpriteRenderer)).Also(g => g.GetComponent<SpriteRenderer>().sprite = new Sprite());
    /// <summary>
    /// Runs 设置 on the object and returns that same object, so a setting can be chained onto a
    /// builder call.
    /// </summary>
    static T Also<T>(this T 对象, Action<T> 设置) { 设置(对象); return 对象; }

    static void 数据读取场景()
    {
        // Only this scene creates 游戏管理器 and 广告管理器. 广告管理器 marks itself DontDestroyOnLoad in Awake,
        // so it survives when the next load clears the roots.
        组件<游戏管理器>("游戏管理器").版本号 = 版本号;
        组件<广告管理器>("广告管理器");
        var 读取 = 组件<数据读取场景>("数据读取场景");
        读取.更新提示_窗口 = 提示框("更新提示_窗口", 读取.gameObject);
    }

    static void 开始场景()
    {
        var 开始 = 组件<开始场景>("开始场景");
        开始.背景图_物体 = 物体("背景图");
        开始.广告信息 = 文本("广告信息");
        // The button's object carries 一键加群按钮 beside its Button.
        组件<Button>("一键加群").gameObject.AddComponent<一键加群按钮>();
    }

    static void 入职场景()
    {
        var 入职 = 组件<入职场景>("入职场景");
        入职.创建成功UI = 物体("创建成功UI");
        文本("提示", 入职.创建成功UI);
        入职.uid显示 = 文本("uid显示");
    }

    static void 选人场景()
    {
        var 选人 = 组件<选人场景>("选人场景");
        // Child 0 of the row template is the 信息 Text, and child 1 is the hidden 选中标记.
        var 选人模板 = 模板("选人模板", typeof(Toggle));
        文本("信息", 选人模板);
        物体("选中标记", 选人模板, false);
        选人.选人模板 = 选人模板;
        // The list parent carries the ToggleGroup, plus the GridLayoutGroup added next.
        选人.选人模板_父物体 = 物体("角色列表", null, true, typeof(ToggleGroup));
        选人.网格布局组 = 选人.选人模板_父物体.AddComponent<GridLayoutGroup>();
        选人.删除确定面板_物体 = 提示框("删除确定面板", null);
    }

    static void 游戏主场景()
    {
        var 相机 = 组件<Camera>("Main Camera");
        // MainCamera is the tag that Unity's Camera.main looks up.
        相机.tag = "MainCamera";
        var 主 = 组件<游戏主场景>("游戏主场景");
        主.地图宽高值 = 200;
        主.地图层_父对象 = 物体("地图层");
        主.地图图标层_父对象 = 物体("地图图标层");
        主.图标层_父物体 = 物体("订单图标层");
        主.地图图标 = 图标模板("地图图标");
        // Fills every slot of the array that 游戏主场景 already holds, naming them 餐馆图标0, 餐馆图标1 and so
        // on.
        for (int i = 0; i < 主.地图图标组.Length; i++) 主.地图图标组[i] = 图标模板("餐馆图标" + i);

        var 玩家 = 组件<玩家控制器>("玩家");
        主.玩家_物体 = 玩家.gameObject;
        玩家.地图层_父物体 = 主.地图层_父对象;
        玩家.形象精灵 = 组件<SpriteRenderer>("形象", 玩家.gameObject).transform;
        玩家.订单辅助线 = 组件<LineRenderer>("订单辅助线", 玩家.gameObject);
        玩家.玩家皮肤 = new[] { new Sprite(), new Sprite(), new Sprite() };

        // 订单大厅_模板: children 0-3 its Texts, child 5 the detail minimap with three points.
        主.订单大厅_模板 = 模板("大厅订单", typeof(订单大厅抢单));
        foreach (var 名称 in new[] { "配送时间", "送餐地址", "取餐地址", "配送奖励" }) 文本(名称, 主.订单大厅_模板);
        // Child 4, which makes 详细地址 child 5.
        物体("抢单按钮", 主.订单大厅_模板, true, typeof(Button));
        var 详细地址 = 物体("详细地址", 主.订单大厅_模板);
        // The minimap's three points, in the order 玩家, 取餐, 送餐.
        foreach (var 名称 in new[] { "玩家", "取餐", "送餐" }) 物体(名称, 详细地址, true, typeof(RectTransform));
        主.配送订单_模板 = 模板("配送订单", typeof(配送服务订单));
        // Six Texts, children 0 to 5 of the delivery row.
        foreach (var 名称 in new[] { "配送时间", "送餐地址", "取餐地址", "配送奖励", "订单状态", "序号" }) 文本(名称, 主.配送订单_模板);
        // The tags 送餐精灵 and 取餐精灵 tell the two map markers apart; each marker has a 序号 Text as
        // child 0.
        主.订单送餐位置_物体 = 模板("送餐位置").Also(g => g.tag = "送餐精灵");
        文本("序号", 主.订单送餐位置_物体);
        主.订单取餐位置_物体 = 模板("取餐位置").Also(g => g.tag = "取餐精灵");
        文本("序号", 主.订单取餐位置_物体);
        主.精简取餐位置_物体 = 模板("精简取餐位置", typeof(RectTransform));
        主.精简送餐位置_物体 = 模板("精简送餐位置", typeof(RectTransform));

        var 状态栏 = 物体("状态栏");
        主.玩家耐力值_标签 = 文本("耐力值", 状态栏);
        主.玩家速度值_标签 = 文本("速度值", 状态栏);
        主.玩家健康度_标签 = 文本("健康度", 状态栏);
        主.玩家精力_标签 = 文本("精力值", 状态栏);
        主.大厅订单数量_标签 = 文本("大厅订单数量", 状态栏);
        主.配送订单数量_标签 = 文本("配送订单数量", 状态栏);
        主.订单刷新倒计时_标签 = 文本("订单刷新倒计时", 状态栏);
        主.玩家存款_标签 = 文本("存款", 状态栏);
        主.剩余抽奖次数_标签 = 文本("剩余抽奖次数", 状态栏);
        主.当局游戏时间_标签 = 文本("当局游戏时间", 状态栏);
        主.节日活动按钮 = 物体("节日活动按钮", null, false, typeof(Button));
        主.精简地图_父物体 = 物体("精简地图");
        主.精简玩家_父物体 = 物体("精简玩家");
        主.精简玩家位置_物体 = 物体("精简玩家位置", 主.精简玩家_父物体, true, typeof(RectTransform));

        var 地图交互 = 组件<订单和地图交互>("地图交互");
        地图交互.地图缩放_拖动条 = 组件<Slider>("地图缩放", 地图交互.gameObject);
        地图交互.帧数_标签 = 文本("帧数", 地图交互.gameObject);

        // The bottom tabs and their five panels; the game starts on tab 2, the delivery list.
        var 底部 = 组件<底部按钮控制>("底部按钮");
        // The attribute panel's script sits on a hidden object, so the engine first awakes it when
        // the tab shows the panel.
        var 属性 = 组件<玩家属性>("玩家属性面板", null, false);
        底部.玩家属性_面板 = 属性.gameObject;
        属性.骑手等级_标签 = 文本("骑手等级", 属性.gameObject);
        属性.玩家经验值_进度条 = 组件<Slider>("经验值", 属性.gameObject);
        属性.玩家健康度_进度条 = 组件<Slider>("健康度条", 属性.gameObject);
        属性.玩家耐力_进度条 = 组件<Slider>("耐力条", 属性.gameObject);
        属性.玩家精力_进度条 = 组件<Slider>("精力条", 属性.gameObject);
        属性.玩家完成的订单_标签 = 文本("完成订单", 属性.gameObject);
        属性.玩家超时的订单_标签 = 文本("超时订单", 属性.gameObject);
        属性.玩家的订单准时率_标签 = 文本("准时率", 属性.gameObject);
        属性.玩家存款_标签 = 文本("存款", 属性.gameObject);
        属性.玩家耐力值_标签 = 文本("耐力", 属性.gameObject);
        属性.玩家速度值_标签 = 文本("速度", 属性.gameObject);
        属性.玩家健康度_标签 = 文本("健康度", 属性.gameObject);
        属性.玩家精力_标签 = 文本("精力", 属性.gameObject);
        属性.玩家接单上限_标签 = 文本("接单上限", 属性.gameObject);
        底部.订单大厅_面板 = 物体("订单大厅面板", null, false);
        主.订单大厅_父物体 = 物体("订单大厅列表", 底部.订单大厅_面板);
        底部.配送订单_面板 = 物体("配送订单面板");
        主.配送订单_父物体 = 物体("配送订单列表", 底部.配送订单_面板);
        底部.收支统计_面板 = 物体("收支统计面板", null, false);
        主.玩家排行_标签 = 文本("玩家排行", 底部.收支统计_面板);
        底部.商店购买_面板 = 物体("商店面板", null, false);

        // The overlay and its windows, all hidden.
        主.提示窗口_父物体 = 物体("提示窗口", null, false);
        var 提示 = 主.提示窗口_父物体;
        主.接单上限提醒_界面 = 提示框("接单上限提醒", 提示);
        主.请先取餐提醒_界面 = 提示框("请先取餐提醒", 提示);
        主.进行取餐提醒_界面 = 提示框("进行取餐提醒", 提示);
        主.进行送达提醒_界面 = 提示框("进行送达提醒", 提示);
        主.确定收工提醒_界面 = 提示框("确定收工提醒", 提示);
        主.超时卡使用_界面 = 提示框("超时卡使用", 提示);
        // Windows built with 窗口 are the ones a script writes into through child 1; the others keep
        // their name as their words.
        主.加时卡使用_界面 = 窗口("加时卡使用", 提示);
        主.玩家精力耐力不足_界面 = 提示框("玩家精力耐力不足", 提示);
        主.确定放弃订单_界面 = 提示框("确定放弃订单", 提示);
        主.系统补偿_界面 = 提示框("系统补偿", 提示);
        主.通用提醒窗口_界面 = 窗口("通用提醒窗口", 提示);
        // These become children 2 to 4 of the general window, after 标题 and 内容.
        foreach (var 名称 in new[] { "无奖励", "奖励", "大奖" }) 物体(名称, 主.通用提醒窗口_界面);
        主.广告加载提示_界面 = 窗口("广告加载提示", 提示);

        商店(底部.商店购买_面板, 提示);
    }

    static void 商店(GameObject 面板, GameObject 提示)
    {
        // 商店购买脚本, 速度改造脚本 and 活动抽奖脚本 all sit on the hidden shop panel, so none of them is awoken
        // before that tab is shown.
        var 商店 = 面板.AddComponent<商店购买脚本>();
        商店.提示窗口_物体 = 提示;
        商店.购买商品提示_物体 = 窗口("购买商品提示", 提示);
        商店.速度商品_面板 = 物体("速度商品", 面板);
        商店.健康商品_面板 = 物体("健康商品", 面板);
        商店.医疗商品_面板 = 物体("医疗商品", 面板);
        商店.订单商品_面板 = 物体("订单商品", 面板);
        商店.活动商品_面板 = 物体("活动商品", 面板);
        商店.自行车商品_物体 = 物体("自行车", 商店.速度商品_面板);
        商店.电动车商品_物体 = 物体("电动车", 商店.速度商品_面板);
        商店.摩托车商品_物体 = 物体("摩托车", 商店.速度商品_面板);
        var 分类 = 物体("分类", 面板, true, typeof(ToggleGroup)).GetComponent<ToggleGroup>();
        // Each Toggle is created under 分类 and joined to its ToggleGroup through group.
        Toggle 开关(string 名称) => 组件<Toggle>(名称, 分类.gameObject).Also(t => t.group = 分类);
        商店.速度商品开关 = 开关("速度");
        商店.健康商品开关 = 开关("健康");
        商店.医疗商品开关 = 开关("医疗");
        商店.订单商品开关 = 开关("订单");
        商店.活动商品开关 = 开关("活动");
        // The speed category starts switched on.
        商店.速度商品开关.isOn = true;
        var 余额 = 物体("余额", 面板);
        商店.玩家广告点_标签 = 文本("广告点", 余额);
        商店.玩家超时卡_标签 = 文本("超时卡", 余额);
        商店.玩家加时卡_标签 = 文本("加时卡", 余额);
        商店.玩家备用金_标签 = 文本("备用金", 余额);
        商店.车辆改造卡_标签 = 文本("改造卡", 余额);
        商店.租用车次_标签 = 文本("租用车次", 余额);
        商店.单次购买价格_标签 = 文本("单次购买价格", 余额);

        var 改造 = 面板.AddComponent<速度改造脚本>();
        var 改造区 = 物体("车辆改造", 商店.速度商品_面板);
        改造.改造消耗_标签 = 文本("改造消耗", 改造区);
        改造.改造成功率_标签 = 文本("改造成功率", 改造区);
        改造.速度加成_标签 = 文本("速度加成", 改造区);
        改造.当前速度_标签 = 文本("当前速度", 改造区);
        改造.当前改造等级_标签 = 文本("当前改造等级", 改造区);
        改造.改造卡数量_标签 = 文本("改造卡数量", 改造区);
        改造.改造卡使用数量_标签 = 文本("改造卡使用数量", 改造区);
        // The progress bar and the prompt panel start hidden inside the modding area.
        改造.改造进度条 = 组件<Slider>("改造进度条", 改造区, false);
        改造.改造提示面板 = 物体("改造提示面板", 改造区, false);
        改造.改造提示_标签 = 文本("改造提示", 改造.改造提示面板);
        改造.关闭_按钮 = 组件<Button>("关闭", 改造.改造提示面板);

        面板.AddComponent<活动抽奖脚本>();
    }
}
