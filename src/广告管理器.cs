using AdNetwork;
using UnityEngine;

/// <summary>
/// Loads and shows the reward ad. It lives on across scene loads like 游戏管理器; each reward
/// gives one 广告点 and counts one more ad watched (int10006).
/// </summary>
public class 广告管理器 : MonoBehaviour
{
    public static 广告管理器 单例;
    public string 广告信息 = "";
    public RewardAd rewardAd;

    void Awake()
    {
        if (单例 == null)
        {
            单例 = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void LoadExpressRewardAd()
    {
        广告信息 = "广告加载中...";
        AdClient.LoadRewardAd(广告 =>
        {
            rewardAd = 广告;
            广告信息 = "广告加载完成";
        });
    }

    public void ShowExpressRewardAd()
    {
        rewardAd.Show(() =>
        {
            游戏管理器.单例.玩家广告点 += 1;
            游戏管理器.单例.玩家.int10006 += 1;
            广告信息 = "获得1个广告点";
        });
        rewardAd = null;
    }
}
