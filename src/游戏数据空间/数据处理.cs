using System.IO;
using UnityEngine;

namespace 游戏数据空间
{
    /// <summary>
    /// Save file and text rules. The save is the whole 游戏数据 as JSON, which keeps a uid of a
    /// single space, the mark of a free slot.
    /// </summary>
    public static class 数据处理
    {
        public static void 数据序列化_方法(string 地址, 游戏数据 数据)
        {
            File.WriteAllText(地址, JsonUtility.ToJson(数据));
        }

        public static void 数据反序列化_方法(string 地址)
        {
            游戏管理器.单例.游戏 = JsonUtility.FromJson<游戏数据>(File.ReadAllText(地址));
        }

        // After 开工 the current player is the same object as its slot, so saving the game saves the player.
        public static void 游戏存档_方法(string 地址)
        {
            数据序列化_方法(地址, 游戏管理器.单例.游戏);
        }

        // For example 3723 seconds give "01:02:03".
        public static string 秒数转时间文本(float 秒数)
        {
            int 总秒数 = (int)秒数;
            return (总秒数 / 3600).ToString("00") + ":" + (总秒数 % 3600 / 60).ToString("00") + ":" + (总秒数 % 60).ToString("00");
        }

        public static string 订单状态转文本(int 状态)
        {
            switch (状态)
            {
                case 0: return "未领取";
                case 1: return "取货中";
                case 2: return "配送中";
                case 3: return "超时";
                case 4: return "完成";
                default: return "";
            }
        }

        // One level per 10 completed orders, from 0 up to 10.
        public static int 玩家单量转等级(int 订单数量)
        {
            return System.Math.Clamp(订单数量 / 10, 0, 10);
        }
    }
}
