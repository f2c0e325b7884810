/*
 * Moves a hall order into the player's list when its grab button is pressed: the entry's sibling
 * index picks the same position in 系统订单, so the entry order must match that list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using 游戏数据空间;

public class 订单大厅抢单 : MonoBehaviour
{
    public void 抢单按钮功能()
    {
        // E.g. a limit of 4 passes with 3 orders held and fails with 4.
        if (游戏管理器.单例.玩家.接单上限 >= 游戏管理器.单例.玩家订单.Count + 1)
        {
            if (游戏管理器.单例.玩家.精力 > 0 && 游戏管理器.单例.玩家.耐力 > 0)
            {
                var 序号 = transform.GetSiblingIndex();
                游戏管理器.单例.玩家订单.Add(游戏管理器.单例.系统订单[序号]);//玩家订单表增添一个订单
                游戏管理器.单例.玩家订单[游戏管理器.单例.玩家订单.Count - 1].订单状态 = 1;//玩家订单表有东西出现,则拿取后玩家订单的状态设置为1,并且玩家订单按照距离升序排序
                                                                                    //系统订单删除一个订单
                游戏管理器.单例.系统订单.Remove(游戏管理器.单例.系统订单[序号]);
                // The list is re-sorted by pickup distance, so the new order does not always end
                // up last.
                游戏管理器.单例.玩家订单 = 游戏管理器.单例.玩家订单.OrderBy(t => t.取餐距离).ToList();
                游戏主场景.单例.实例化玩家订单_方法();
                Destroy(transform.gameObject);
                游戏主场景.单例.更新地图上面订单_方法(false);
            }
            else
            {
                游戏主场景.单例.提示窗口_父物体.SetActive(true);
                游戏主场景.单例.玩家精力耐力不足_界面.SetActive(true);
            }
        }
        else
        {
            游戏主场景.单例.接单上限提醒_方法();
        }
    }
}
