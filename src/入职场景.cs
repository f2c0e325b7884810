/*
 * Hires a new character into the first free slot of the shared game data and saves the whole game
 * to the persistent save file. Start prepares a fresh uid. The hire button fills a new player
 * record with starting values carrying that uid and stores it. The other buttons only change
 * scenes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 入职场景 : MonoBehaviour
{



    // 编辑参数
    public GameObject 创建成功UI;
    public Text uid显示;

    // 逻辑参数
    private string 玩家UID = ""; // 注册账号,用来记录数据




    //1.【游戏启动运行】测试时在运行一次的方法
    private void Start()
    {
        uid显示.text = 游戏管理器.单例.游戏.玩家[0].健康度.ToString();
        创建成功UI.SetActive(false);
        // A new GUID is made on every visit to this scene and after each hire, and becomes the uid
        // of the next character created here, so each hire gets its own uid.
        玩家UID = System.Guid.NewGuid().ToString();
        uid显示.text = 玩家UID;
    }


    //2.【点击按钮运行】返回按钮
    public void 返回按钮_方法()
    {
        SceneManager.LoadScene("开始场景");
    }

    //3.【点击按钮运行】入职按钮
    public void 入职按钮_方法()
    {
        for (int i = 0; i < 游戏管理器.单例.游戏.玩家.Length; i++)
        {
            // The loop stops at the first slot whose uid equals this placeholder, so earlier slots
            // fill first.
            if (游戏管理器.单例.游戏.玩家[i].玩家uid == " ")
            {
                游戏管理器.单例.玩家 = new 游戏数据空间.玩家数据();
                初始化玩家属性_方法(游戏管理器.单例.玩家);
                游戏管理器.单例.游戏.玩家[i] = 游戏管理器.单例.玩家;
                // Writes the full game data, not just the new player, to the same file the loading
                // scene reads at startup.
                游戏数据空间.数据处理.数据序列化_方法(Application.persistentDataPath + "/存档.ssssss", 游戏管理器.单例.游戏);
                创建成功UI.SetActive(true);
                创建成功UI.transform.GetChild(0).GetComponent<Text>().text = "角色创建成功!";
                玩家UID = System.Guid.NewGuid().ToString();
                break;
            }
            else if (i == 游戏管理器.单例.游戏.玩家.Length-1)
            {
                print("角色格子满了");
                创建成功UI.SetActive(true);
                创建成功UI.transform.GetChild(0).GetComponent<Text>().text = "角色格子满了!";

            }
        }
    }

   
    //4.【点击按钮运行】开工
    public void 开工按钮_方法()
    {
        SceneManager.LoadScene("选人场景");

    }



    //5.【方法】初始化玩家属性
    private void 初始化玩家属性_方法(游戏数据空间.玩家数据 玩家)
    {
        玩家.玩家uid = 玩家UID;
        玩家.创建时间 = System.DateTime.Now.ToString("yyyy-M-d h:m");
        玩家.上次游戏时间 = System.DateTime.Now.ToString("yyyy-M-d h:m");
        玩家.年龄 = 22;
        玩家.存款 = 200;
        玩家.准时率 = 1;
        玩家.订单数量 = 0;
        玩家.耐力 = 10;
        玩家.速度 = 1;
        玩家.精力 = 10;
        玩家.健康度 = 100;
        玩家.等级 = 0;
        玩家.接单上限 = 3;
    }

    void Update()
    {
        
    }
}
