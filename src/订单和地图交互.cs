/*
 * Links a slider to the main camera's orthographic size, keeping the camera on the player and
 * rescaling the player and the pickup and delivery icons when the value changes. Update applies
 * this while 底部按钮序号 is 2, lowers the slider by 1 and clears 拖动触发 whenever 游戏主场景 raises it, and
 * shows the frame count once a second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class 订单和地图交互 : MonoBehaviour
{
    public Slider 地图缩放_拖动条;
    public Text 帧数_标签;
    public float 当前变量;
    public float 移动后变量;
    private int 帧数;
    private float 计时;

    void Start()
    {
        地图缩放_拖动条.maxValue = (游戏主场景.单例.地图宽高值) / 2f;
    }
    public void 玩家点击地图按钮_方法()
    {
        // The full map size is above the max set in Start, so the slider clamps it to half the map
        // size; e.g. a map of 100 gives 50.
        地图缩放_拖动条.value = (游戏主场景.单例.地图宽高值);
    }
    public void 玩家拖动滑动条_方法()
    {
        移动后变量 = 地图缩放_拖动条.value;
        Camera.main.orthographicSize = (地图缩放_拖动条.value);
        Camera.main.transform.position = new Vector3(游戏主场景.单例.玩家_物体.transform.position.x, 游戏主场景.单例.玩家_物体.transform.position.y, -50);
        // 当前变量 holds the last applied value, so rescaling runs once per change, while camera size
        // and position are set on every call.
        if(当前变量 != 移动后变量)
        {
            游戏主场景.单例.玩家_物体.transform.localScale = new Vector2(地图缩放_拖动条.value*0.2f, 地图缩放_拖动条.value * 0.2f);
            if (游戏主场景.单例.图标层_父物体.transform.childCount > 0)
            {
                foreach (Transform item in 游戏主场景.单例.图标层_父物体.GetComponentsInChildren<Transform>())
                {
                    if (item.tag.Equals("取餐精灵")|| item.tag.Equals("送餐精灵"))
                    {
                        item.localScale = new Vector3(地图缩放_拖动条.value * 0.3f, 地图缩放_拖动条.value * 0.3f,地图缩放_拖动条.value);
                    }
                }
            }
            print("执行中...");
            当前变量 = 移动后变量;
        }
    }
    void Update()
    {
        if(游戏主场景.单例.底部按钮序号 == 2)
        {
            try
            {
                玩家拖动滑动条_方法();
            }
            catch (Exception e)
            {
                print(e.Message);
            }
        }
        if(游戏主场景.单例.拖动触发)
        {
            地图缩放_拖动条.value -= 1;
            游戏主场景.单例.拖动触发 = false;
        }
        计时 += Time.deltaTime;
        帧数++;
        if(计时>=1)
        {
            帧数_标签.text = "fps:" + 帧数;
            帧数 = 0;
            计时 = 0;
        }
    }
}
