/*
 * Owns the single UDP socket used to talk to the game server. 启动服务器_方法 creates and binds the
 * socket and starts an asynchronous receive loop; it must run before 发送消息到服务器, because 客户端 is null
 * until then. Each datagram from the server's address is decoded by 网络数据处理.数据拆包_方法 and appended as
 * text to 服务器执行记录.
 */
using System;
using Unity.Collections;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace 网络

{    
         public static class 网络管理
    {
        /// <summary>
        /// 消息池 is the one receive buffer reused by every receive, and 远端 is overwritten with each
        /// datagram's sender.
        /// </summary>
        public static Socket 客户端; public static EndPoint 服务器地址 = new IPEndPoint(IPAddress.Parse("203.0.113.10"), 6666); public static EndPoint 远端 = new IPEndPoint(IPAddress.Any, 0);public static byte[] 消息池 = new byte[1024]; 

        public static bool 网络状态_开关;
        public static string 服务器执行记录;

        public static void 启动服务器_方法()
        {
            客户端 = new Socket(AddressFamily.InterNetwork , SocketType.Dgram, ProtocolType.Udp);
            // Binding to port 0 lets the operating system pick a free local port.
            客户端.Bind(new IPEndPoint(IPAddress.Any, 0));
            客户端.BeginReceiveFrom(消息池, 0, 消息池.Length, SocketFlags.None, ref 远端, new AsyncCallback(开始接收信息_方法), 客户端);
        }

        public static void 开始接收信息_方法(IAsyncResult iAR)
        {
            try
            {
                int 服务器接收字节 = 客户端.EndReceiveFrom(iAR, ref 远端);
                
                // Only the IP address is compared, not the port, so any packet from the server's
                // IP is accepted.
                if (来自服务器(远端))
                {
                    网络数据处理.数据拆包_方法(消息池.Take(服务器接收字节).ToArray());
                    string 当前消息 = Encoding.UTF8.GetString(消息池, 0, 服务器接收字节);
                    服务器执行记录 = 服务器执行记录 + 当前消息+"\n";
                }
                客户端.BeginReceiveFrom(消息池, 0, 消息池.Length, SocketFlags.None, ref 远端, new AsyncCallback(开始接收信息_方法), 客户端);

            }
            catch (Exception ex)
            {
                UnityEngine.Debug.Log("发生了一个错误:" + ex);
                // Re-arming the receive here keeps the loop alive after a failed receive; without
                // it, no further datagrams would be read.
                客户端.BeginReceiveFrom(消息池, 0, 消息池.Length, SocketFlags.None, ref 远端, new AsyncCallback(开始接收信息_方法), 客户端);
            }
        }

        private static bool 来自服务器(EndPoint 来源)
        {
            IPEndPoint 来源地址 = 来源 as IPEndPoint;
            IPEndPoint 服务器 = 服务器地址 as IPEndPoint;
            return 来源地址 != null && 服务器 != null && 来源地址.Address.Equals(服务器.Address);
        }

        public static void 发送消息到服务器(byte[] 数据)
        {
            客户端.SendTo(数据, 服务器地址);
        }

    }
}
