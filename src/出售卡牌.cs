/*
 * Sells the hero card picked on the skill page for skill points. 打开出售面板 shows the saved point
 * total and, if there are enough cards and a hero is set in 技能加点.当前可加点英雄, that hero's picture.
 * 出售卡牌按钮 then destroys the card, adds points by quality, saves them, deletes the hero's xml entry
 * and clears the selection. The 开关 flag lets Update refresh the point text once, on the next
 * frame.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class 出售卡牌 : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject 卡牌过少提示;
    public GameObject Panel背包;
    public GameObject 出售面板;
    private string 英雄编号;
    private string 英雄图片编号;
    public Image 出售英雄图片;
    private 英雄xml _英雄xml;
    private 英雄xml Canvas_英雄xml;
    private string 品质;
    private int 总共可用技能点奖励;
    public Text 总共技能点奖励;
    private bool 开关;
    void Start()
    {
        _英雄xml = GameObject.Find("Canvas").GetComponent<英雄xml>();
        Canvas_英雄xml = Canvas.GetComponent<英雄xml>();
        
    }

    private void Update()
    {
        if (开关)
        {
            总共技能点奖励.text ="技能点："+ 总共可用技能点奖励;
            开关 = false;
        }
    }

    public void 打开出售面板()
    {
        总共技能点奖励.text = "技能点："+PlayerPrefs.GetInt("总共技能点奖励");
        // Counts every transform under the bag content and under 出战, inactive ones and both roots
        // included; the sale is offered only when the sum is above 242.
        if (Panel背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content")
                .GetComponentsInChildren<Transform>(true).Length+Panel背包.transform.Find("出战").GetComponentsInChildren<Transform>(true).Length>242)
        {
            if (技能加点.当前可加点英雄 == null) return;
            英雄图片编号=技能加点.当前可加点英雄.transform.Find("Image").GetComponent<Image>().sprite.name ;
            出售英雄图片.GetComponent<Image>().sprite=Resources.Load(英雄图片编号,typeof(Sprite)) as Sprite;
            出售面板.SetActive(true);
        }
        else
        {
            卡牌过少提示.SetActive(true);
        }
    }
    
    public void 出售卡牌按钮()
    {
        总共可用技能点奖励 = PlayerPrefs.GetInt("总共技能点奖励");
        //技能加点页面脚本：把当前可加点英雄英雄格子传给了技能加点.当前可加点英雄
        英雄编号 = 技能加点.当前可加点英雄.name.Replace("Image","");
        Destroy(技能加点.当前可加点英雄);
        品质 = _英雄xml.读取xml属性(int.Parse(英雄编号))[8];
        Debug.Log(品质+"  688");
        Debug.Log(英雄编号 + "  688");
        Debug.Log(_英雄xml.读取xml属性(int.Parse(英雄编号))[8] + "  688");
        // Element 8 of the xml attributes is the quality: 普通 gives 20 points, 稀有 40, 史诗 80 and 传说
        // 160. Any other value adds nothing, but the card is still removed.
        switch (品质)
        {
            case "普通":
                总共可用技能点奖励 += 20;
                PlayerPrefs.SetInt("总共技能点奖励",总共可用技能点奖励);
                break;
            case "稀有":
                总共可用技能点奖励 += 40;
                PlayerPrefs.SetInt("总共技能点奖励",总共可用技能点奖励);
                break;
            case "史诗":
                总共可用技能点奖励 += 80;
                PlayerPrefs.SetInt("总共技能点奖励",总共可用技能点奖励);
                break;
            case "传说":
                总共可用技能点奖励 += 160;
                PlayerPrefs.SetInt("总共技能点奖励",总共可用技能点奖励);
                break;
        }
        
        
        Canvas_英雄xml.DeleteXml(英雄编号);
        出售面板.SetActive(false);
        开关 = true;
        技能加点.当前可加点英雄 = null;
    }

    public void 取消出售卡牌按钮()
    {
        出售面板.SetActive(false);
    }
}
