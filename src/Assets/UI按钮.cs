/*
 * Handles button clicks across scenes: quitting, leaving the ruins with or without a reward,
 * toggling the player's path line, checking the deck before a battle, pausing and resuming time,
 * and showing or hiding panels. Battle start reads Player_Control.player_.collid and picks the
 * scene by the touched NPC's tag. The static rewards 胜负经验值 and 技能点奖励 are zeroed on leaving without
 * a win and on quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class UI按钮 : MonoBehaviour
{
    /// <summary>
    /// Tracks whether the Player's LineRenderer is on; 寻路 flips it on each press.
    /// </summary>
    public bool 寻路开启;
    
    public GameObject 提示未完成卡组文本;
    public GameObject 收藏按钮;//未连接确定卡组按钮
    public GameObject 收藏确定按钮;
    public GameObject 收藏确定进入战斗;
    public GameObject 玩家摇杆;
    public GameObject 胜利画面;//退出遗迹第一步判断
    public static string 奖励编号;
    [HideInInspector]
    public GameObject 背包;
    [HideInInspector]
    public GameObject 未完成卡组;
    public GameObject 出战;
    public 收藏 Get;
    public GameObject 收藏背包;//存储卡组物体
    [HideInInspector]
    public GameObject 确定退出面板;
    public GameObject 属性面板;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    

    public void 退出()
    {
        Application.Quit();
    }
    
    //退出遗迹按钮
    public void 退出遗迹()
    {
        // Restored first, since 时间暂停 sets the scale to 0 and the scale carries into the loaded
        // scene.
        Time.timeScale = 1.0f;
        // On a win the reward sprite's name is stripped to its number, so "HERO (12)" becomes
        // "12". The static rewards are left as they are, so Player_Control.经验值升级 can add 胜负经验值.
        if (胜利画面.activeSelf)
        {
            //将奖励编号存到PlayerPrefs中
            PlayerPrefs.SetString("奖励编号",
                GameObject.Find("Canvas").transform.Find("失败胜利结算面板").transform.Find("奖励图片")
                    .GetComponent<Image>().sprite.name.Replace("HERO (", "").Replace(")", ""));
            SceneManager.LoadScene("SampleScene");
        }
        else
        {
            // "-1" marks no reward, and the battle experience and skill points are dropped.
            PlayerPrefs.SetString("奖励编号", "-1");
            SceneManager.LoadScene("SampleScene");
            Player_Control.胜负经验值 = 0;
            胜利奖励.技能点奖励 = 0;
        }
    }
    
    
    //寻路开关按钮
    public void 寻路()
    {
        if(!寻路开启)
        {
            GameObject.Find("Player").gameObject.GetComponent<LineRenderer>().enabled = true;
            寻路开启 = true;
        }
        else
        {
            GameObject.Find("Player").gameObject.GetComponent<LineRenderer>().enabled = false;
            寻路开启 = false;
        }
    }
    
    //进入交战界面
    public void 进入交战界面()
    {
        // GetComponentsInChildren with true counts 出战 itself plus every descendant, inactive ones
        // included. A count of exactly 61 starts the battle: womenNPC loads NEW_FN and NPC loads
        // 回合+即时.
        if (GameObject.Find("Canvas").transform.Find("Panel背包").Find("出战").GetComponentsInChildren<Transform>(true).Length == 61)
        {
            if (Player_Control.player_.collid.tag=="womenNPC")
            {
                SceneManager.LoadScene("NEW_FN");
            }
            if (Player_Control.player_.collid.tag=="NPC")
            {
                SceneManager.LoadScene("回合+即时");
            }
           
        }
        else
        {
            // At exactly 16 the collection panel opens instead: its CanvasGroup is made visible
            // and clickable and the joystick is hidden. Any other count shows the unfinished-deck
            // hint.
            if (GameObject.Find("Canvas").transform.Find("Panel背包").Find("出战").GetComponentsInChildren<Transform>(true).Length == 16)
            {
                GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().alpha = 1;
                GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().interactable = true;
                GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().blocksRaycasts = true;
                玩家摇杆.SetActive(false);
                收藏确定进入战斗.SetActive(true);
            }
            else
            {
                提示未完成卡组文本.SetActive(true);
            }
        }
        
    }

    //时间暂停
    public void 时间暂停()
    {
        Time.timeScale = 0f;
    }

    //时间恢复
    public virtual void 时间恢复()
    { 
        //恢复游戏正常时间
        Time.timeScale = 1f;
    }
    
    
    //打开收藏面板，在没有选择卡组时，出现手牌
    public void 打开收藏面板()
    {
        玩家摇杆.SetActive(false);
        GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().alpha = 1;
        GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().interactable = true;
        GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().blocksRaycasts = true;
        收藏确定按钮.SetActive(true);
    }

    public void 收藏进入战斗()
    {
        if (GameObject.Find("Canvas").transform.Find("Panel背包").Find("出战").GetComponentsInChildren<Transform>(true).Length == 61)
        {
            // Card parents are recorded and the lineup confirmed before the scene load, because
            // this scene's objects are gone after it.
            GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<收藏>().记录每张卡牌父物体();
            Get.确定阵容();
            if (Player_Control.player_.collid.tag=="womenNPC")
            {
                SceneManager.LoadScene("NEW_FN");
            }
            if (Player_Control.player_.collid.tag=="NPC")
            {
                SceneManager.LoadScene("回合+即时");
            }
        }
        else
        {
            未完成卡组.SetActive(true);
        }
    }
    
    //电脑端，当本次游戏关闭时，记录卡组并重置奖励
    private void OnApplicationQuit()
    {
        // The time scale is reset, and card parents are saved only when the panel exists in this
        // scene.
        Time.timeScale = 1f;
        if (GameObject.Find("Canvas").transform.Find("Panel背包")!=null)
        {
            GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<收藏>().记录每张卡牌父物体();
        }

        Player_Control.胜负经验值 = 0;
        胜利奖励.技能点奖励 = 0;
    }


    //确定退出面板
    public void 打开确定退出面板()
    {
        确定退出面板.SetActive(true);
    }
    public void 确定取消按钮()
    {
        确定退出面板.SetActive(false);
    }
    
    //属性基准表
    public void 打开属性面板()
    {
        属性面板.SetActive(true);   
    }
    public void 确定属性面板()
    {
        属性面板.SetActive(false);
    }
 
}
