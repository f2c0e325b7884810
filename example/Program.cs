using System;
using System.Net;

// Starts the game and reads one command per line from standard input.
// Settings: --save 文件夹 (the save folder, default ./存档), --server 地址:端口 (the game server,
// default 127.0.0.1:6666), --version 版本号 (default 1).
public static class Program
{
    public static void Main(string[] 参数)
    {
        string 存档目录 = "存档", 服务器 = "127.0.0.1:6666", 版本号 = "1";
        for (int i = 0; i + 1 < 参数.Length; i += 2)
        {
            if (参数[i] == "--save") 存档目录 = 参数[i + 1];
            else if (参数[i] == "--server") 服务器 = 参数[i + 1];
            else if (参数[i] == "--version") 版本号 = 参数[i + 1];
        }
        var 宿主 = new 游戏宿主(存档目录, IPEndPoint.Parse(服务器), int.Parse(版本号));
        string 行;
        while (!宿主.已结束 && (行 = Console.ReadLine()) != null) Console.Write(宿主.执行(行));
    }
}
