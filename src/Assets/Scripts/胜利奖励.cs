/*
 * Rolls a victory reward when the component starts: one hero card whose tier is chosen from the
 * four rates on the 当前爆率 object, and a skill-point bonus rolled against the same rates. Card ids
 * come from the 敌方数据 JSON resource and are grouped by their 品质 value into four arrays, whose fill
 * counts a, b, c and d bound the random pick. The card's sprite and tier go to the UI. The skill
 * points are added to a running total in PlayerPrefs and also left in the static fields.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class 胜利奖励 : MonoBehaviour
{
    public Image 奖励图片;
    /// <summary>
    /// Fill counts of 普通卡牌数组, 稀有卡牌数组, 史诗卡牌数组 and 传说卡牌数组; each starts at zero and grows as the loops
    /// below store ids.
    /// </summary>
    int a;
    int b;
    int c;
    int d;
    public Text 品质提示;
    public static string 技能点奖励品质提示;
    public static int 技能点奖励;
    private string[] 品质数组 = new string[150];
    private int[] 普通卡牌数组 = new int[150];
    private int[] 稀有卡牌数组 = new int[150];
    private int[] 史诗卡牌数组 = new int[150];
    private int[] 传说卡牌数组 = new int[150];


    public Text 技能点奖励品质提示文本;
    private int 总共技能点奖励;

    private void Start()
    {
        int 卡牌随机数 = UnityEngine.Random.Range(1,101);
        // Needs a scene object named 当前爆率; its four rates are used as band widths on an integer
        // roll from 1 to 100.
        float 普通爆率 = GameObject.Find("当前爆率").GetComponent<当前爆率>().当前普通爆率;
        float 稀有爆率 = GameObject.Find("当前爆率").GetComponent<当前爆率>().当前稀有爆率;
        float 史诗爆率 = GameObject.Find("当前爆率").GetComponent<当前爆率>().当前史诗爆率;
        float 传说爆率 = GameObject.Find("当前爆率").GetComponent<当前爆率>().当前传说爆率;

        var json = (TextAsset)Resources.Load("敌方数据");
        JArray 英雄数据 = JArray.Parse(json.text);



        // Only the first 31 JSON entries are scanned. Each pass keeps the ids whose 品质 matches one
        // tier, so its counter ends as that tier's size.
        for (int i = 0; i < 31; i++)
        {
            品质数组[i] = 英雄数据[i]["品质"].ToString();
            if (品质数组[i] != null && 品质数组[i] == "普通")
            {
                普通卡牌数组[a] = Convert.ToInt32(英雄数据[i]["id"]);
                a++;
            }
        }

        for (int i = 0; i < 31; i++)
        {
            品质数组[i] = 英雄数据[i]["品质"].ToString();
            if (品质数组[i] != null && 品质数组[i] == "稀有")
            {
                稀有卡牌数组[b] = Convert.ToInt32(英雄数据[i]["id"]);
                b++;
            }
        }


        for (int i = 0; i < 31; i++)
        {
            品质数组[i] = 英雄数据[i]["品质"].ToString();
            if (品质数组[i] != null && 品质数组[i] == "史诗")
            {
                史诗卡牌数组[c] = Convert.ToInt32(英雄数据[i]["id"]);
                c++;
            }
        }

        for (int i = 0; i < 31; i++)
        {
            品质数组[i] = 英雄数据[i]["品质"].ToString();
            if (品质数组[i] != null && 品质数组[i] == "传说")
            {
                传说卡牌数组[d] = Convert.ToInt32(英雄数据[i]["id"]);
                d++;
            }
        }

        // The tiers are consecutive bands of the roll. With rates 60, 25, 10, 5, a roll of 87 is
        // above 60+25 and at most 95, so it picks 史诗. A roll above the sum of all four rates
        // matches no branch, and the image and text stay unchanged.
        if (卡牌随机数 <= 普通爆率)
        {
            int 奖励 = UnityEngine.Random.Range(0, a);
            // The sprite is looked up in Resources by the name "HERO (id)".
            奖励图片.sprite = Resources.Load("HERO (" + 普通卡牌数组[奖励].ToString() + ")", typeof(Sprite)) as Sprite;
            品质提示.text = "普通";
        }
        else if (卡牌随机数 > 普通爆率 && 卡牌随机数 <= 普通爆率 + 稀有爆率)
        {
            int 奖励 = UnityEngine.Random.Range(0, b);
            奖励图片.sprite = Resources.Load("HERO (" + 稀有卡牌数组[奖励].ToString() + ")", typeof(Sprite)) as Sprite;
            品质提示.text = "稀有";
        }
        else if (卡牌随机数 <= 普通爆率 + 稀有爆率 + 史诗爆率 && 卡牌随机数 > 普通爆率 + 稀有爆率)
        {
            int 奖励 = UnityEngine.Random.Range(0, c);
            奖励图片.sprite = Resources.Load("HERO (" + 史诗卡牌数组[奖励].ToString() + ")", typeof(Sprite)) as Sprite;
            品质提示.text = "史诗";
        }
        else if (卡牌随机数 <= 普通爆率 + 稀有爆率 + 史诗爆率 + 传说爆率 && 卡牌随机数 > 普通爆率 + 稀有爆率 + 史诗爆率)
        {
            int 奖励 = UnityEngine.Random.Range(0, d);
            奖励图片.sprite = Resources.Load("HERO (" + 传说卡牌数组[奖励].ToString() + ")", typeof(Sprite)) as Sprite;
            品质提示.text = "传说";
        }


        #region 技能点部分
        // A separate roll uses the same bands, and the tier multiplies the stored NPC_Level by 1
        // to 4. For example, level 3 with a 稀有 roll gives 6 points, and a missing key reads as 0.
        int 随机数 = UnityEngine.Random.Range(1, 101);
        int 关卡 = PlayerPrefs.GetInt("NPC_Level");
        if (随机数 <= 普通爆率)
        {
            技能点奖励 = 关卡;
            技能点奖励品质提示 = "普通";
        }
        else if (随机数 > 普通爆率 && 随机数 <= 普通爆率 + 稀有爆率)
        {
            技能点奖励 = 2 * 关卡;
            技能点奖励品质提示 = "稀有";
        }
        else if (随机数 <= 普通爆率 + 稀有爆率 + 史诗爆率 && 随机数 > 普通爆率 + 稀有爆率)
        {
            技能点奖励 = 3 * 关卡;
            技能点奖励品质提示 = "史诗";
        }
        else if (随机数 <= 普通爆率 + 稀有爆率 + 史诗爆率 + 传说爆率 && 随机数 > 普通爆率 + 稀有爆率 + 史诗爆率)
        {
            技能点奖励 = 4 * 关卡;
            技能点奖励品质提示 = "传说";
        }

        // The total persists across runs: the stored value, 0 if never set, plus this reward is
        // written back.
        int 上 = UnityEngine.PlayerPrefs.GetInt("总共技能点奖励");

        总共技能点奖励 = 上 + 技能点奖励;

        UnityEngine.PlayerPrefs.SetInt("总共技能点奖励", 总共技能点奖励);
        技能点奖励品质提示文本.text = "获取技能点数:" + 技能点奖励.ToString() + "获取技能点评价" + 技能点奖励品质提示;
        #endregion

    }

    private void Update()
    {

    }
}
