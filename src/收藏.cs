/*
 * Builds the hero card inventory from the xml data on Canvas and saves the chosen 15-card lineup.
 * On Start, 加载卡牌 first turns a pending reward (PlayerPrefs "奖励编号") into a new xml node, copied
 * from the matching row of the "敌方数据" JSON. It then creates one 奖励模板 card per node and puts it
 * either in its saved parent slot or in the first empty bag slot. 确定阵容 counts the filled "背包格子"
 * slots under a parent tagged "出战" and saves each one through 记录牌序. With exactly 15, it hides the
 * bag and stores every card's slot name through 记录每张卡牌父物体, which 读档 uses on the next load.
 */
using UnityEngine.UI;
using UnityEngine;
using Newtonsoft.Json.Linq;
using UnityEngine.EventSystems;


public class 收藏 : MonoBehaviour
{
    public GameObject 收藏确定按钮;
    /// <summary>
    /// Not read or written by any method of this class.
    /// </summary>
    public int[] numArray = new int[15];
    private int 编号;
    private int[] 名字顺序 = new int[15];
    private int[] sprite顺序 = new int[15];
    private int b;//用于记录文本名字的序号
    private int 出战格子序号;//确定阵容找到的出战格子在格子数中的序号

    public int 出战数量;
    public Text 提示缺少卡牌;

    public GameObject 提示未完成卡组文本;
    public GameObject 出战;

    public GameObject 玩家摇杆;



    [HideInInspector]
    public string 招募消耗;
    [HideInInspector]
    public string 攻击力;
    [HideInInspector]
    public string 生命值;
    [HideInInspector]
    public string 移速;
    [HideInInspector]
    public string 攻击范围;
    [HideInInspector]
    public string 攻速;
    [HideInInspector]
    public string 售价;
    [HideInInspector]
    public string 技能名称;
    [HideInInspector]
    public string 品质;
    [HideInInspector]
    public string 名字;
    [HideInInspector]
    public string 护甲;
    [HideInInspector]
    public string 生命偷取;
    public int 奖励卡牌编号;
    public GameObject 奖励模板;//ico模型
    /// <summary>
    /// Filled by 确定阵容; 记录牌序 reads the slot at 出战格子序号 from it.
    /// </summary>
    private GameObject[] 格子数;


    public 英雄 Get;
    public 英雄组 几个英雄;
    public GameObject 英雄实例;
    public GameObject 背包;
    // Start is called before the first frame update
    void Start()
    {
        加载卡牌();
    }


    //下方函数可拿xml长度创建出对应数量的模板
    public void 加载卡牌()
    {
        GameObject.Find("Canvas").GetComponent<英雄xml>().长度();
        GameObject.Find("Canvas").GetComponent<英雄xml>().新节点名字();
        // An empty string is replaced with "-1" so int.Parse succeeds and means no pending reward.
        if (PlayerPrefs.GetString("奖励编号") == "")
        {
            PlayerPrefs.SetString("奖励编号", "-1");
        }
        int 奖励;
        奖励 = int.Parse(PlayerPrefs.GetString("奖励编号"));
        if (奖励 >= 0)
        {
            JArray ints = JArray.Parse(((TextAsset)Resources.Load("敌方数据")).text);
            // Copies the row whose index equals 奖励; if 奖励 is past the end, the fields keep their
            // earlier values.
            for (int i = 0; i < ints.Count; i++)
            {
                if (i == 奖励)
                {
                    攻击力 = (string)ints[i]["攻击力"];
                    生命值 = (string)ints[i]["生命值"];
                    攻击范围 = (string)ints[i]["攻击范围"];
                    技能名称 = (string)ints[i]["技能类别描述"];  //技能效果描述下图标显示
                    攻速 = (string)ints[i]["攻速"];
                    售价 = (string)ints[i]["售价"];
                    移速 = (string)ints[i]["移速"];
                    招募消耗 = (string)ints[i]["消耗"];
                    品质 = (string)ints[i]["品质"];
                    名字 = (string)ints[i]["名字"];//英雄名
                    护甲 = (string)ints[i]["护甲"];
                    生命偷取 = (string)ints[i]["生命偷取"];
                }
            }
            // The new node gets the id 新节点尾数加一 computed by the 新节点名字 call above.
            GameObject.Find("Canvas").GetComponent<英雄xml>().AddXml(GameObject.Find("Canvas").GetComponent<英雄xml>().新节点尾数加一.ToString(), 名字, 攻击力, 生命值, 移速, 攻速, 攻击范围, 技能名称, 品质, 售价, 招募消耗, 护甲, 生命偷取);
            // Reset to -1 so the same reward is added only once.
            PlayerPrefs.SetString("奖励编号", "-1");

        }
        GameObject.Find("Canvas").GetComponent<英雄xml>().长度();//长度虽然不是0了，但需要执行下面操作写入到文件，才能获取对应xml的长度
        GameObject.Find("Canvas").GetComponent<英雄xml>().检索XML英雄名字();
        // nodeList1 is the node count, so one card is created per node.
        int 长度 = GameObject.Find("Canvas").GetComponent<英雄xml>().nodeList1;
        for (int i = 0; i < 长度; i++)
        {

            GameObject 新背包 = (GameObject.Find("Canvas").transform.Find("Panel背包")).gameObject;
            英雄实例 = Instantiate(奖励模板);
            // Naming the card "Image" plus its node id lets other code recover the id with
            // Replace("Image", "").
            英雄实例.name = "Image" + GameObject.Find("Canvas").GetComponent<英雄xml>().检索XML(i.ToString());
            英雄实例.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load("HERO (" + GameObject.Find("Canvas").GetComponent<英雄xml>().array[i].ToString() + ")", typeof(Sprite)) as Sprite;
            英雄实例.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            英雄实例.transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);//给创建出来的敌方方形刷子一个宽高
            英雄实例.transform.Find("Image").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            // Placement happens only while the Content subtree holds fewer than 721 transforms;
            // otherwise the new card is left unparented.
            if (新背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").GetComponentsInChildren<Transform>(true).Length
< 721)//背包格子
            {
                for (int ii = 0; ii < 180; ii++)
                {
                    // A slot whose subtree has only itself is empty.
                    if (新背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.GetChild(ii).GetComponentsInChildren<Transform>(true).Length == 1)
                    {
                        // With no saved parent, the card goes into this first empty slot;
                        // otherwise 读档 moves it under the GameObject named by the saved parent.
                        if (反父物体xml() == "")
                        {
                            英雄实例.transform.SetParent(新背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.GetChild(ii));////修正设置ICON到可背包格子上
                        }
                        else
                        {
                            读档();
                        }
                        // Scale and position are reset after reparenting so the card fits its
                        // slot.
                        英雄实例.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);//修正过大的UI
                        英雄实例.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                        // Stops at the first matching slot, so each card takes one slot.
                        break;
                    }
                }
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

    }
    public void 确定阵容()
    {
        b = 0;
        格子数 = GameObject.FindGameObjectsWithTag("背包格子");
        for (int i = 0; i < GameObject.FindGameObjectsWithTag("背包格子").Length; i++)
        {
            // Counts a slot only when its first child is tagged "物品模板" and the slot's parent is
            // tagged "出战".
            if (格子数[i].GetComponentsInChildren<Transform>(true).Length > 1 && 格子数[i].transform.GetChild(0).tag == "物品模板" && 格子数[i].transform.parent.tag == "出战")
            {

                出战格子序号 = i;
                记录牌序();
                b++;
                出战数量++;
            }
        }
        // With fewer than 15, the count is reset and a warning is shown, so the player can try
        // again.
        if (出战数量 < 15)
        {
            提示缺少卡牌.gameObject.SetActive(true);
            提示缺少卡牌.text = "卡牌不足15张！";
            出战数量 = 0;
            return;
        }
        if (出战数量 == 15)
        {
            记录每张卡牌父物体();
            提示缺少卡牌.gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().alpha = 0;
            GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Panel背包").GetComponent<CanvasGroup>().blocksRaycasts = false;
            玩家摇杆.SetActive(true);
            提示未完成卡组文本.SetActive(false);
            出战数量 = 0;

        }

    }
    public void 记录牌序()
    {
        for (int i = 0; i < 15; i++)
        {
            // Writes only when i equals b, so only b from 0 to 14 is stored; for b of 15 or more
            // nothing is saved.
            if (b == i)
            {
                // Stores the card's node id, e.g. "Image12" gives "12".
                PlayerPrefs.SetString("卡组对应属性" + b.ToString(), 格子数[出战格子序号].transform.GetChild(0).name.Replace("Image", "")); //获得文本父物体Image02的键命名为"卡组对应属性x"
                // Stores the sprite number, e.g. "HERO (3)" gives "3".
                PlayerPrefs.SetString("对应Sprite" + b.ToString(), 格子数[出战格子序号].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite.name.Replace("HERO (", "").Replace(")", ""));
                Debug.Log(i.ToString() + "    999");
            }
        }
    }

    /// <summary>
    /// Returns the saved parent name for the card created last; an empty string means none is
    /// saved.
    /// </summary>
    public string 反父物体xml()
    {
        return GameObject.Find("Canvas").GetComponent<英雄xml>().读父物体(英雄实例.name.Replace("Image", ""));
    }

    public void 读档()
    {
        if (GameObject.Find("Canvas").GetComponent<英雄xml>().读父物体(英雄实例.name.Replace("Image", "")) != "")
        {
            英雄实例.transform.SetParent(GameObject.Find(GameObject.Find("Canvas").GetComponent<英雄xml>().读父物体(英雄实例.name.Replace("Image", ""))).transform);//UI下，必须找到活动物体活着的字符名字                       
        }
    }

    /// <summary>
    /// Saves the slot name of every occupied slot, first the 180 bag slots and then the 15 "出战"
    /// slots, so 读档 can restore each card's place.
    /// </summary>
    public void 记录每张卡牌父物体()
    {
        for (int i = 0; i < 180; i++)
        {
            if (背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.GetChild(i).GetComponentsInChildren<Transform>(true).Length > 1)
            {
                string AA = 背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.GetChild(i).transform.GetChild(0).name.Replace("Image", "");
                string BB = 背包.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.GetChild(i).name;
                GameObject.Find("Canvas").GetComponent<英雄xml>().UpDateXml(AA, BB);
                  Debug.Log("写入成功");
            }
        }

        for (int i = 0; i < 15; i++)
        {
            if (背包.transform.Find("出战").transform.GetChild(i).GetComponentsInChildren<Transform>(true).Length > 1)
            {
                string AA = 背包.transform.Find("出战").transform.GetChild(i).transform.GetChild(0).name.Replace("Image", "");
                string BB = 背包.transform.Find("出战").transform.GetChild(i).name;
                GameObject.Find("Canvas").GetComponent<英雄xml>().UpDateXml(AA, BB);
                  Debug.Log("写入成功");
            }
        }

    }
}
