/*
 * Hero card button handler. On click it stores its own GameObject as 当前选择英雄: on Fight2 in the
 * 回合+即时 scene, or on Fight in NEW_FN. In any other scene nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 卡牌数值 : MonoBehaviour
{
    private Fight Camera_Fight;
    private Fight2 Camera_Fight2;
    
    // Start is called before the first frame update
    void Start()
    {
        Camera_Fight2 = GameObject.Find("Main Camera").GetComponent<Fight2>();
        Camera_Fight = GameObject.Find("Main Camera").GetComponent<Fight>();
    }

    public void 英雄按钮()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name=="回合+即时")
        {
            Camera_Fight2.当前选择英雄 = gameObject;
        }

        if (currentScene.name=="NEW_FN")
        {
            Camera_Fight.当前选择英雄 = gameObject;
        }
    }

    
}
