/*
 * Update refreshes the lane hero counts after the parent's frame work. When 战斗时间 first reaches
 * 抽卡间隔时间, 抽卡 freezes Time.timeScale and shows 回合UI. In the same call it forces one draw, zeroes
 * 战斗时间 and sets 开关1; neither branch runs again while the flags stay set.
 */
using UnityEngine;

//回合+即时 战斗：每到抽卡间隔时间开始一个回合，时间停止，显示回合UI；
//每回合依次（开关、开关1、开关3）开启回合、强制抽一张卡、按父类规则生成本回合敌人
public class Fight2 : Fight_父类
{
    public GameObject 回合UI;
    public bool 开关, 开关1, 开关3;
    public int x, y, z, d;//1、2、3路上的己方英雄数，以及还没进入战斗区域的己方英雄数

    public override void Update()
    {
        base.Update();
        x = GameObject.FindGameObjectsWithTag("战斗区域1英雄").Length;
        y = GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length;
        z = GameObject.FindGameObjectsWithTag("战斗区域3英雄").Length;
        d = GameObject.FindGameObjectsWithTag("友方英雄").Length;
    }

    //胜负每帧判断；敌人不再按父类计时生成，而是每回合生成一次
    public override void 胜利判断和敌方生成()
    {
        // float.MaxValue in every call except the one where 开关1 is set and 开关3 is not yet.
        敌方英雄产生时间 = 开关1 && !开关3 ? float.MaxValue : 0;
        base.胜利判断和敌方生成();
        if (开关1)
        {
            开关3 = true;
        }
    }

    public override void 抽卡()
    {
        if (战斗时间 >= 抽卡间隔时间 && !开关)
        {
            开关 = true;
            Time.timeScale = 0;
            回合UI.SetActive(true);
        }
        if (开关 && !开关1)
        {
            强制抽卡();
            战斗时间 = 0;
            开关1 = true;
        }
    }

    //父类的抽卡：技能把战斗时间设为999后调用，必定抽一张
    public void 强制抽卡()
    {
        base.抽卡();
    }
}
