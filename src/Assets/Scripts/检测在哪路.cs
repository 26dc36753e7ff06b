/*
 * Fixes which lane a hero belongs to and records who has hit it, then passes itself to those
 * attackers when it dies. The first zone trigger the hero enters sets its tag for good, and enemy
 * zones also turn its health bar yellow. While attack-effect colliders overlap it, owners from the
 * opposing side are collected without duplicates. Once the child 攻击距离 component reports health at
 * or below zero, the object is destroyed, and OnDestroy then updates each recorded attacker and
 * this hero's own 法力值.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 检测在哪路 : MonoBehaviour
{
    /// <summary>
    /// This flag is set by the first matching zone trigger. While it is true, later zone triggers
    /// leave the tag alone.
    /// </summary>
    public bool 是否第一次进入战斗区域;
    public GameObject 攻击自己的英雄;
    public List<GameObject> 攻击自己的英雄列表 = new List<GameObject>();
    public bool 开关;
    英雄基本移动技能等 攻击距离_英雄基本移动技能等;

    private void Start() {
        攻击距离_英雄基本移动技能等 = transform.Find("攻击距离").GetComponent<英雄基本移动技能等>();
    }

    private void Update() {
        // Destroy takes effect at the end of the frame, and the OnDestroy it triggers does the
        // attacker bookkeeping.
        if (攻击距离_英雄基本移动技能等.当前生命值 <= 0) {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        // Enemy zones are checked first. Because a match sets the flag, the friendly block below
        // is skipped for the same trigger.
        if (是否第一次进入战斗区域 == false)
        {
            if (other.tag == "敌方战斗区域1")
            {
                gameObject.tag = "敌方战斗区域1英雄";
                是否第一次进入战斗区域 = true;
                transform.Find("Canvas").Find("生命值").Find("Fill").GetComponent<Image>().color = Color.yellow;
            }
            if (other.tag == "敌方战斗区域2")
            {
                gameObject.tag = "敌方战斗区域2英雄";
                是否第一次进入战斗区域 = true;
                transform.Find("Canvas").Find("生命值").Find("Fill").GetComponent<Image>().color = Color.yellow;
            }
            if (other.tag == "敌方战斗区域3")
            {
                gameObject.tag = "敌方战斗区域3英雄";
                是否第一次进入战斗区域 = true;
                transform.Find("Canvas").Find("生命值").Find("Fill").GetComponent<Image>().color = Color.yellow;
            }
        }

        if (是否第一次进入战斗区域 == false)
        {
            if (other.tag == "战斗区域1")
            {
                gameObject.tag = "战斗区域1英雄";
                是否第一次进入战斗区域 = true;
            }
            if (other.tag == "战斗区域2")
            {
                gameObject.tag = "战斗区域2英雄";
                是否第一次进入战斗区域 = true;
            }
            if (other.tag == "战斗区域3")
            {
                gameObject.tag = "战斗区域3英雄";
                是否第一次进入战斗区域 = true;
            }
         }
    }



    private void OnTriggerStay(Collider other)
    {

        // This accepts an object named "攻击特效", "攻击特效(Clone)" or "攻击特效 1(Clone)". The effect's
        // parent is taken as the hero that fired it, excluding this hero and the six named towers.
        if (other.name.Replace(" 1(Clone)", "") == "攻击特效" || other.name.Replace("(Clone)", "") == "攻击特效")
        {
            if (other.transform.parent != transform &&
                other.transform.parent.name != "塔1" && other.transform.parent.name != "塔2" && other.transform.parent.name != "塔3" &&
                other.transform.parent.name != "敌塔1" && other.transform.parent.name != "敌塔2" && other.transform.parent.name != "敌塔3")
            {
                // Any tag other than the three enemy-zone tags counts as friendly here, including
                // a hero that has not entered a zone yet.
                if (CompareTag("敌方战斗区域1英雄") || CompareTag("敌方战斗区域2英雄") || CompareTag("敌方战斗区域3英雄"))
                {
                    if (other.transform.parent.CompareTag("战斗区域1英雄") ||
                        other.transform.parent.CompareTag("战斗区域2英雄") ||
                        other.transform.parent.CompareTag("战斗区域3英雄"))
                    {
                        // This field holds only the most recent attacker. The list keeps each
                        // attacker once, even though this callback fires every physics step while
                        // the overlap lasts.
                        攻击自己的英雄 = other.transform.parent.gameObject;
                        if (!攻击自己的英雄列表.Contains(攻击自己的英雄)) {
                            攻击自己的英雄列表.Add(攻击自己的英雄);
                        }
                    }
                }
                else
                {
                    if (other.transform.parent.CompareTag("敌方战斗区域1英雄") ||
                        other.transform.parent.CompareTag("敌方战斗区域2英雄") ||
                        other.transform.parent.CompareTag("敌方战斗区域3英雄"))
                    {
                        攻击自己的英雄 = other.transform.parent.gameObject;
                        if (!攻击自己的英雄列表.Contains(攻击自己的英雄)) {
                            攻击自己的英雄列表.Add(攻击自己的英雄);
                        }
                    }
                }
            }
        }
    }

    private void OnDestroy() {
        for (int X = 0; X < 攻击自己的英雄列表.Count; X++)
        {
            // Unity's null check also skips attackers that have already been destroyed.
            if (攻击自己的英雄列表[X] != null)
            {
                攻击自己的英雄列表[X].GetComponent<技能>().击败对方.Add(gameObject);
                攻击自己的英雄列表[X].transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().法力值满时();
                Debug.Log("成功进入对方死亡击杀名单");
            }
        }
        // This hero's own 法力值满时 runs before its 法力值 is set to zero.
        攻击距离_英雄基本移动技能等.法力值满时();
        攻击距离_英雄基本移动技能等.法力值 = 0;
    }
}
