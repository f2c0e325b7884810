/*
 * Defines the saved data and runtime order shapes. 游戏数据 holds overall play totals plus five 玩家数据
 * slots, and each slot starts from the starting values set in the 玩家数据 constructor. 外卖订单 carries
 * one delivery's positions, distances, timing, reward and its two map icon objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace 游戏数据空间
{
    [Serializable]
    public class 游戏数据
    {
        public 游戏数据()
        {
        }

        public int 游戏次数;
        public float 游戏时间;
        /// <summary>
        /// There are always five slots, and each is built through the 玩家数据 constructor, so a fresh
        /// instance has no null player entries.
        /// </summary>
        public 玩家数据[] 玩家 = { new 玩家数据(), new 玩家数据(), new 玩家数据(), new 玩家数据(), new 玩家数据() };
    }
    [Serializable]
    public class 玩家数据
    {
        public 玩家数据()
        {
            玩家uid = " ";
            // The "yyyy-M-d h:m" pattern gives unpadded 12-hour text with no AM/PM marker, so 3:07
            // in the afternoon is written as "3:7".
            创建时间 = System.DateTime.Now.ToString("yyyy-M-d h:m");
            上次游戏时间 = System.DateTime.Now.ToString("yyyy-M-d h:m");
            年龄 = 22;
            存款 = 10;
            准时率 = 1;
            订单数量 = 0;
            耐力 = 10;
            速度 = 1;
            精力 = 10;
            健康度 = 100;

        }

        public string 玩家uid;
        public string 创建时间;
        public string 上次游戏时间;
        public int 等级 = 0;
        public int 年龄;
        public float 存款;
        public float 准时率;
        public int 订单数量;
        /// <summary>
        /// The constructor does not set this field, so it starts at 0, as does 接单上限.
        /// </summary>
        public int 超时订单;

        public float 耐力;
        
        public float 速度;
         
        public float 精力;

        public float 健康度;
        

        public int 接单上限;
       
        /// <summary>
        /// This is initialized at declaration, so a new player never has a null review list.
        /// </summary>
        public List<string> 用户评价 =new List<string>();
        
        public int int10000;
        public int int10001;
        public int int10002;
        public int int10003;
        public int int10004;
        public int int10005;
        public int int10006;
        public int int10007;

        public float float10000;
        public float float10001;
        public float float10002;
        public float float10003;
        public float float10004;
        public float float10005;
        public float float10006;
        public float float10007;

        public string string10000;
        public string string10001;
        public string string10002;
        public string string10003;
        public string string10004;
        public string string10005;
        public string string10006;
        public string string10007;
    }
    public class 外卖订单
    {
		public int 订单状态; //0,未领取，1，取货中，2，配送中，3，超时，4，完成
		public int 订单序号;
		public Vector2 取餐地址;
		public float 取餐距离;
		public Vector2 送餐地址;
		public float 配送距离;
		public float 配送时间;
		public float 配送奖励;
		/// <summary>
		/// Unlike the two classes above, this class is not marked [Serializable], and it holds live
		/// GameObject references.
		/// </summary>
		public bool 图标生成_开关;
		public GameObject 配送图标;
		public GameObject 取餐图标;
	}
    public class 收支模板
    {
        public 收支模板()
        {
        }
    }
}
