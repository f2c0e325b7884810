using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 开始场景 : MonoBehaviour
{
    // 编辑特性
    public GameObject 背景图_物体;
    public Text 广告信息;

    // 逻辑参数
    public bool 背景动画_开关;
    public float 计时器;

    //* 按钮事件
    //1.开工按钮
    public void 开工按钮_方法()
    {
        SceneManager.LoadScene("选人场景");
    }

    //2.入职按钮
    public void 入职按钮_方法()
    {
        SceneManager.LoadScene("入职场景");

    }

    //3.简历按钮
    public void 简历按钮_方法()
    {
        SceneManager.LoadScene("简历场景");

    }

    //4.领广告按钮
    public void 我要看广告_方法()
    {
        广告管理器.单例.LoadExpressRewardAd();
        StartCoroutine("看广告");
    }
    /// <summary>
    /// This checks once per frame until rewardAd is non-null, then shows the ad once and ends. It
    /// has no time limit.
    /// </summary>
    IEnumerator 看广告()
    {
        while (true)
        {
            yield return null;
            if (广告管理器.单例.rewardAd != null)
            {
                广告管理器.单例.ShowExpressRewardAd();
                break;
            }
            else
            {
                广告信息.text = "广告加载中...";
            }

        }
    }

    //5.退出按钮
    public void 休息按钮_方法()
    {
        Application.Quit();
    }

    //* 方法
    //1.背景图动画
    public void 背景图动画_方法()
    {

        // Update calls this whenever no tween moves the background, so one 30-second linear tween
        // runs at a time. The flag only picks the target, -3110 when true and 2751 when false.
        // Each finished tween flips the flag.
        if (背景动画_开关)
        {
            背景图_物体.transform.DOLocalMoveX(-3110.0f, 30).SetEase(Ease.Linear).OnComplete(() => { 背景动图_关(); });
        }
        else
        {
            背景图_物体.transform.DOLocalMoveX(2751.0f, 30).SetEase(Ease.Linear).OnComplete(() => { 背景动图_开(); });
        }
    }

    //2.背景图动起来
    public void 背景动图_开()
    {
        背景动画_开关 = true;
    }

    //3.背景图动起来_关闭
    public void 背景动图_关()
    {
        背景动画_开关 = false;
    }

    // Update is called once per frame
    public void Update()
    {
        // The ad manager's status text is copied to the label every frame.
        广告信息.text = 广告管理器.单例.广告信息;
        if (!DOTween.IsTweening(背景图_物体.transform)) 背景图动画_方法();
    }
}
