/*
 * Replaces the resume button for the battle scene. Time resumes only when the x, y, z and d fields
 * of Fight2 on Main Camera sum above 0, and before that the round UI is hidden and three switches
 * are cleared. Otherwise the no-hero hint shows and the game stays paused.
 */
using UnityEngine;

public class UI按钮1 : UI按钮
{
    public GameObject 提示有无英雄;

    void Start()
    {
        
    }

    //交战界面专属
    //时间恢复
    public override void 时间恢复()
    { 
        //恢复游戏正常时间
        if ((GameObject.Find("Main Camera").GetComponent<Fight2>())
            .x+
            (GameObject.Find("Main Camera").GetComponent<Fight2>())
            .y+
            (GameObject.Find("Main Camera").GetComponent<Fight2>())
            .z+
            (GameObject.Find("Main Camera").GetComponent<Fight2>()).d>0)
        {
            //交战界面调用代码
            (GameObject.Find("Main Camera").GetComponent<Fight2>()).回合UI.SetActive(false);
            (GameObject.Find("Main Camera").GetComponent<Fight2>()).开关 = false;
            (GameObject.Find("Main Camera").GetComponent<Fight2>()).开关1 = false;
            (GameObject.Find("Main Camera").GetComponent<Fight2>()).开关3 = false;
            Time.timeScale = 1f;
        }
        else
        {
            提示有无英雄.SetActive(true);
        }
    }
    
    
    
}
