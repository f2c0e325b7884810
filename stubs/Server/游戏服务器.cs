// Stand-in for the game's UDP server, which can't be had here. It answers each packet to its
// sender in the layout that the client's 网络数据处理 reads: 1001 online, 1002 the version,
// 1003 keeps the rider's upload, 1004 the four leaderboards, 1005 the date. Every packet starts
// with a 4-byte code in machine byte order.
// Start: dotnet run --project stubs/Server -- [--port 6666] [--version 1] [--date yyyyMMdd]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class 游戏服务器 : IDisposable
{
    // The client reads into a 1024-byte buffer, so each leaderboard keeps its best few.
    const int 排行名额 = 4;

    record 骑手(string uid, double 游戏时间, int 游戏次数, int 订单数量, double 准时率, double 存款, double 改造次数);

    readonly UdpClient 套接字;
    readonly int 版本号;
    readonly string 日期;
    readonly Dictionary<string, 骑手> 骑手们 = new Dictionary<string, 骑手>();
    volatile bool 已停止;

    /// <summary>Port 0 takes a free one; a null date means today's.</summary>
    public 游戏服务器(int 端口, int 版本号, string 日期 = null)
    {
        套接字 = new UdpClient(new IPEndPoint(IPAddress.Loopback, 端口));
        this.版本号 = 版本号;
        this.日期 = 日期;
    }

    public int 端口 => ((IPEndPoint)套接字.Client.LocalEndPoint).Port;

    /// <summary>Answers packets until disposed.</summary>
    public void 运行()
    {
        while (!已停止)
        {
            try
            {
                var 来源 = new IPEndPoint(IPAddress.Any, 0);
                byte[] 回复 = 回答(套接字.Receive(ref 来源));
                if (回复 != null) 套接字.Send(回复, 回复.Length, 来源);
            }
            // A client that has gone away is reported on the next receive; the others go on.
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }
    }

    public byte[] 回答(byte[] 包)
    {
        if (包.Length < 4) return null;
        int 序号 = BitConverter.ToInt32(包, 0);
        switch (序号)
        {
            case 1001: return 拼接(序号, BitConverter.GetBytes(2001));
            case 1002: return 拼接(序号, BitConverter.GetBytes(版本号));
            case 1003:
                if (包.Length < 44) return null;
                // The uid has no length prefix: it is what the code and the 40 bytes of numbers leave.
                int 尾 = 包.Length - 40;
                var 上传 = new 骑手(Encoding.UTF8.GetString(包, 4, 尾 - 4), BitConverter.ToDouble(包, 尾), BitConverter.ToInt32(包, 尾 + 8),
                    BitConverter.ToInt32(包, 尾 + 12), BitConverter.ToDouble(包, 尾 + 16), BitConverter.ToDouble(包, 尾 + 24), BitConverter.ToDouble(包, 尾 + 32));
                lock (骑手们) 骑手们[上传.uid] = 上传;
                return 拼接(序号, BitConverter.GetBytes(2003));
            case 1004:
                byte[][] 排行;
                lock (骑手们)
                    排行 = new[] { 排名(r => r.订单数量), 排名(r => r.准时率), 排名(r => r.存款), 排名(r => r.改造次数) };
                return 拼接(序号, 排行.SelectMany(文字 => BitConverter.GetBytes(文字.Length)).Concat(排行.SelectMany(文字 => 文字)).ToArray());
            case 1005: return 拼接(序号, Encoding.ASCII.GetBytes(日期 ?? DateTime.Now.ToString("yyyyMMdd")));
            default: return null;
        }
    }

    // One line per rider, best first.
    byte[] 排名(Func<骑手, double> 值) => Encoding.UTF8.GetBytes(string.Concat(骑手们.Values.OrderByDescending(值).Take(排行名额)
        .Select((r, i) => $"{i + 1}. {r.uid} {值(r):0.##}\n")));

    static byte[] 拼接(int 序号, byte[] 内容) => BitConverter.GetBytes(序号).Concat(内容).ToArray();

    public void Dispose()
    {
        已停止 = true;
        套接字.Dispose();
    }

    public static void Main(string[] 参数)
    {
        int 端口 = 6666, 版本号 = 1;
        string 日期 = null;
        for (int i = 0; i + 1 < 参数.Length; i += 2)
        {
            if (参数[i] == "--port") 端口 = int.Parse(参数[i + 1]);
            else if (参数[i] == "--version") 版本号 = int.Parse(参数[i + 1]);
            else if (参数[i] == "--date") 日期 = 参数[i + 1];
        }
        using var 服务器 = new 游戏服务器(端口, 版本号, 日期);
        Console.WriteLine("游戏服务器: 127.0.0.1:" + 服务器.端口 + ", 版本号 " + 版本号 + ", 日期 " + (日期 ?? "今天"));
        服务器.运行();
    }
}
