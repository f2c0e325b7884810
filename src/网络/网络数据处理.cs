/*
 * Builds and parses the binary packets exchanged with the game server. 数据打包_方法 writes a 4-byte
 * request id, followed either by a fixed 4-byte code or by the current player's stats read from
 * 游戏管理器.单例. 数据拆包_方法 reads an incoming packet's id and stores the reply in the static fields here,
 * in 网络管理, or on 游戏管理器.单例. Numbers go through BitConverter, so both ends must use the platform's
 * byte order.
 */
using System;
using Unity.Collections;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace 网络

{
    public static class 网络数据处理
    {
        /// <summary>
        /// Holds the 4-byte value from the latest reply with id 1001, 1002 or 1003, and each such
        /// reply overwrites it.
        /// </summary>
        public static int 服务器返回值;
        public static bool 服务器在线_开关;

        /// <summary>
        /// This is true only after a 1002 reply whose value equals 游戏管理器.单例.版本号.
        /// </summary>
        public static bool 本地云端版本_对比;
        public static byte[] 数据打包_方法(int 数据序号)
        {
            byte[] temp_字节打包1 = new byte[1024];
            // The packet is assembled in this 1024-byte buffer and trimmed at the end. An id with
            // no branch below returns the whole buffer with only its first 4 bytes set.
            byte[] temp_字节打包2 = new byte[1024];
            byte[] temp_字节序号 = BitConverter.GetBytes(数据序号);
            Buffer.BlockCopy(temp_字节序号, 0, temp_字节打包2, 0, temp_字节序号.Length);
            if (数据序号 == 1001)
            {
                temp_字节打包1 = BitConverter.GetBytes(2001);
                Buffer.BlockCopy(temp_字节打包1, 0, temp_字节打包2, 4, temp_字节打包1.Length);
                // Trims the buffer to the 8 bytes written: the id, then the reply code.
                temp_字节打包2 = temp_字节打包2.Take(4 + 4).ToArray();
            }

            else if (数据序号 == 1002)
            {
                temp_字节打包1 = BitConverter.GetBytes(2002);
                Buffer.BlockCopy(temp_字节打包1, 0, temp_字节打包2, 4, temp_字节打包1.Length);
                temp_字节打包2 = temp_字节打包2.Take(4 + 4).ToArray();
            }

            else if (数据序号 == 1003)
            {
                // No length prefix is written for the uid. Its UTF-8 byte count equals the packet
                // length minus the 4-byte id and the 40 fixed bytes that follow it. A uid long
                // enough to push the total past 1024 bytes makes Buffer.BlockCopy throw.
                byte[] temp_玩家uid = System.Text.Encoding.UTF8.GetBytes(游戏管理器.单例.玩家.玩家uid);
                byte[] temp_游戏累计时间 = BitConverter.GetBytes((double)游戏管理器.单例.游戏.游戏时间);
                byte[] temp_游戏总次数 = BitConverter.GetBytes(游戏管理器.单例.游戏.游戏次数);
                byte[] temp_订单数量 = BitConverter.GetBytes(游戏管理器.单例.玩家.订单数量);
                // For example, 10 orders with 2 timed out gives (10 - 2) / 10 = 0.8. With no
                // orders the rate stays 0, which avoids a 0 / 0 division.
                float temp_订单准时率 = 0;
                if (游戏管理器.单例.玩家.订单数量 != 0)
                {
                    temp_订单准时率 = ((float)游戏管理器.单例.玩家.订单数量 - (float)游戏管理器.单例.玩家.超时订单) / 游戏管理器.单例.玩家.订单数量;
                }
                else if (游戏管理器.单例.玩家.订单数量 == 0)
                {
                    temp_订单准时率 = 0;
                }
                byte[] temp_准时率 = BitConverter.GetBytes((double)temp_订单准时率);
                byte[] temp_玩家存款 = BitConverter.GetBytes((double)游戏管理器.单例.玩家.存款);
                // int10000 is sent as an 8-byte double like the float fields, while 游戏次数 and 订单数量
                // stay 4-byte ints.
                byte[] temp_改造次数 = BitConverter.GetBytes((double)游戏管理器.单例.玩家.int10000);
                Buffer.BlockCopy(temp_玩家uid, 0, temp_字节打包2, 4, temp_玩家uid.Length);
                Buffer.BlockCopy(temp_游戏累计时间, 0, temp_字节打包2, 4 + temp_玩家uid.Length, temp_游戏累计时间.Length);
                Buffer.BlockCopy(temp_游戏总次数, 0, temp_字节打包2, 4 + temp_玩家uid.Length + temp_游戏累计时间.Length, temp_游戏总次数.Length);
                Buffer.BlockCopy(temp_订单数量, 0, temp_字节打包2, 4 + temp_玩家uid.Length + temp_游戏累计时间.Length + temp_游戏总次数.Length, temp_订单数量.Length);
                Buffer.BlockCopy(temp_准时率, 0, temp_字节打包2, 4 + temp_玩家uid.Length + temp_游戏累计时间.Length + temp_游戏总次数.Length + temp_订单数量.Length, temp_准时率.Length);
                Buffer.BlockCopy(temp_玩家存款, 0, temp_字节打包2, 4 + temp_玩家uid.Length + temp_游戏累计时间.Length + temp_游戏总次数.Length + temp_订单数量.Length + temp_准时率.Length, temp_玩家存款.Length);
                Buffer.BlockCopy(temp_改造次数, 0, temp_字节打包2, 4 + temp_玩家uid.Length + temp_游戏累计时间.Length + temp_游戏总次数.Length + temp_订单数量.Length + temp_准时率.Length + temp_玩家存款.Length, temp_改造次数.Length);
                // With a 3-byte uid this gives 4 + 3 + 8 + 4 + 4 + 8 + 8 + 8 = 47 bytes sent.
                int temp_字节打包2长度 = 4 + temp_玩家uid.Length + temp_游戏累计时间.Length + temp_游戏总次数.Length + temp_订单数量.Length + temp_准时率.Length + temp_玩家存款.Length + temp_改造次数.Length;
                temp_字节打包2 = temp_字节打包2.Take(temp_字节打包2长度).ToArray();
            }
            else if (数据序号 == 1004)
            {
                temp_字节打包1 = BitConverter.GetBytes(2004);
                Buffer.BlockCopy(temp_字节打包1, 0, temp_字节打包2, 4, temp_字节打包1.Length);
                temp_字节打包2 = temp_字节打包2.Take(4 + 4).ToArray();
            }
            else if (数据序号 == 1005)
            {
                temp_字节打包1 = BitConverter.GetBytes(2005);
                Buffer.BlockCopy(temp_字节打包1, 0, temp_字节打包2, 4, temp_字节打包1.Length);
                temp_字节打包2 = temp_字节打包2.Take(4 + 4).ToArray();
            }


            return temp_字节打包2;
        }

        public static void 数据拆包_方法(byte[] 数据包)
        {
            // Anything shorter than the 8-byte id-plus-value header is dropped without any effect.
            if (数据包 == null || 数据包.Length < 8)
            {
                return;
            }
            

            int 封包序号 = BitConverter.ToInt32(数据包, 0);
           

            // Holds bytes 4 to 7, which only the 1001, 1002 and 1003 branches read.
            byte[] 数据字节_4位32 = 数据包.Skip(4).Take(4).ToArray();
           
            if (封包序号 == 1001)
            {
                服务器返回值 = BitConverter.ToInt32(数据字节_4位32, 0);
                UnityEngine.Debug.Log("服务器返回值:" + 服务器返回值);
                if (服务器返回值 == 2001)
                {
                    服务器在线_开关 = true;
                    // Mirrors the result into 网络管理.网络状态_开关, so both flags agree after every 1001
                    // reply.
                    网络管理.网络状态_开关 = true; UnityEngine.Debug.Log("服务器在线");
                }
                else
                {
                    服务器在线_开关 = false;
                    网络管理.网络状态_开关 = false;
                    UnityEngine.Debug.Log("服务器不在线");
                }
            }

            else if (封包序号 == 1002)
            {
                服务器返回值 = BitConverter.ToInt32(数据字节_4位32, 0);
                UnityEngine.Debug.Log("服务器返回版本号:" + 服务器返回值);
                UnityEngine.Debug.Log("本地游戏版本号" + 游戏管理器.单例.版本号);
                if (服务器返回值 == 游戏管理器.单例.版本号)
                {
                    本地云端版本_对比 = true;
                    UnityEngine.Debug.Log("版本一致");
                }
                else
                {
                    本地云端版本_对比 = false;
                    UnityEngine.Debug.Log("版本不一致");
                }
            }

            else if (封包序号 == 1003)
            {
                服务器返回值 = BitConverter.ToInt32(数据字节_4位32, 0);

            }
            else if (封包序号 == 1004)
            {
                // A 1004 reply starts with four 4-byte lengths at offsets 4, 8, 12 and 16. The
                // four UTF-8 ranking strings follow back to back from offset 20.
                if (数据包.Length < 20)
                {
                    return;
                }
                int temp_字节长度1 = BitConverter.ToInt32(数据包.Skip(4).Take(4).ToArray(), 0); int temp_字节长度2 = BitConverter.ToInt32(数据包.Skip(8).Take(4).ToArray(), 0); int temp_字节长度3 = BitConverter.ToInt32(数据包.Skip(12).Take(4).ToArray(), 0); int temp_字节长度4 = BitConverter.ToInt32(数据包.Skip(16).Take(4).ToArray(), 0);
                // Rejects negative lengths and lengths whose sum exceeds the bytes after the
                // 20-byte header. The sum is taken as long so four large ints cannot wrap around.
                if (temp_字节长度1 < 0 || temp_字节长度2 < 0 || temp_字节长度3 < 0 || temp_字节长度4 < 0
                    || (long)temp_字节长度1 + temp_字节长度2 + temp_字节长度3 + temp_字节长度4 > 数据包.Length - 20)
                {
                    return;
                }
                // For example, lengths 3, 5, 2 and 4 put the strings at offsets 20, 23, 28 and 30,
                // so the packet needs at least 34 bytes.
                byte[] 数据字节_1 = 数据包.Skip(4 + 4 + 4 + 4 + 4).Take(temp_字节长度1).ToArray();
                游戏管理器.单例.订单数量排行字符 = System.Text.Encoding.UTF8.GetString(数据字节_1);
                UnityEngine.Debug.Log(游戏管理器.单例.订单数量排行字符);
                byte[] 数据字节_2 = 数据包.Skip(4 + 4 + 4 + 4 + 4 + temp_字节长度1).Take(temp_字节长度2).ToArray();
				游戏管理器.单例.准时率排行字符 = System.Text.Encoding.UTF8.GetString(数据字节_2);
                byte[] 数据字节_3 = 数据包.Skip(4 + 4 + 4 + 4 + 4 + temp_字节长度1 + temp_字节长度2).Take(temp_字节长度3).ToArray();
				游戏管理器.单例.存款排行字符 = System.Text.Encoding.UTF8.GetString(数据字节_3);
                byte[] 数据字节_4 = 数据包.Skip(4 + 4 + 4 + 4 + 4 + temp_字节长度1 + temp_字节长度2 + temp_字节长度3).Take(temp_字节长度4).ToArray();
                游戏管理器.单例.改造排行字符 = System.Text.Encoding.UTF8.GetString(数据字节_4);
            }
            else if (封包序号 == 1005)
            {
                // Bytes 4 to 11 are read as text and parsed as an 8-digit number below. A shorter
                // packet simply yields fewer characters.
                byte[] 数据字节_1 = 数据包.Skip(4).Take(8).ToArray();
                游戏管理器.单例.服务器时间 = System.Text.Encoding.UTF8.GetString(数据字节_1);
                int temp_服务器日期;
                // 节日活动名称 is set only when the text parses and falls inside the fixed range;
                // otherwise it keeps its previous value.
                if (int.TryParse(游戏管理器.单例.服务器时间, out temp_服务器日期) && temp_服务器日期 >= 20210813 && temp_服务器日期 < 20210820)
                { 游戏管理器.单例.节日活动名称 = "七夕"; }
            }
            
        }
    }
}
