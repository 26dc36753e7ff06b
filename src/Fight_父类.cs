/*
 * Runs a card battle: 15 cards in 备战牌库 are reordered and dealt into 手牌, a resource value grows
 * over time, and clicking a tagged area places the selected card's prefab if the value covers its
 * cost. Enemies spawn on a timer at spawn points that depend on which of 塔1–塔3 still exist. Update
 * runs its steps in a fixed order: 英雄信息 fills the selected card's stat strings from _英雄xml, and
 * then 召唤英雄, through UI选择预制体, parses those strings onto the prefab. Cards move between 备战牌库, 手牌
 * and 坟场 only by reparenting, and the child counts of those three objects decide drawing and
 * reshuffling. 是否先赢 is set by the first win or loss, and no later win or loss handling runs after
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class Fight_父类 : MonoBehaviour
{
    public Text 提示框 , 提示重洗牌;
    public bool 是否重洗牌库 = true;
    public Slider 招募值条;
    public float 招募值;
    public Text 招募数值;
    public float 战斗时间;
    public float 敌方英雄产生时间;
    public GameObject 当前选择英雄;
    public Camera WorldCamera;
    public GameObject 备战牌库 , 手牌 , 坟场;
    public float 敌方生成间隔;
    public Text 直接显示英雄招募消耗文本;
    public GameObject 胜利失败显示 , 敌人实例 , 随机敌人;
    public int[] numArray = new int[15];
    public float 抽卡间隔时间;
    public GameObject 当前英雄预制体;
    public string 当前选择英雄招募消耗, 当前选择英雄名字, 当前选择英雄攻击力, 当前选择英雄生命值,
                    当前选择英雄移速, 当前选择英雄攻速, 当前选择英雄攻击范围, 当前选择英雄技能类别描述,
                    当前选择英雄品质, 当前选择英雄售价, 当前选择英雄护甲, 当前选择英雄生命偷取;
    public float 招募消耗 , 攻击力 ,生命值 ,移速 , 攻击范围 , 攻速 , 售价, 护甲;
    public string 品质 , 名字 , 技能名称;
    public float 生命偷取;
    public int 编号;
    public bool 是否先赢;
    public 英雄xml _英雄xml;
    public int 获取主角等级;
    public float 招募值多少倍增长;

    // Use this for initialization
    public virtual void Awake()
    {
        获取主角等级 = Player_Control.主角等級;
        // Seconds between draws; for example, level 10 gives 15 - 2 = 13, and from level 75 upward
        // the interval is 0 or below, so the time condition in 抽卡 always holds.
        抽卡间隔时间 = 15f - 获取主角等级 * 0.2f;
        // Resource gained per second in 英雄们招募值; for example, level 10 gives 0.3 + 0.5 = 0.8 per
        // second.
        招募值多少倍增长 = 获取主角等级 * 0.03f + 0.5f;
        _英雄xml = GameObject.Find("Canvas").GetComponent<英雄xml>();
    }
    public virtual void Start () {
        招募值 = 0;
        依次换图片换名字();
        随机牌序();
        发牌流程();
        敌方英雄产生时间 = 0;
        _英雄xml = GameObject.Find("Canvas").GetComponent<英雄xml>();
    }

	// Update is called once per frame
	public virtual void Update () {
        // FindGameObjectWithTag returns a single object, so each frame removes at most one object
        // per tag.
        Destroy(GameObject.FindGameObjectWithTag("单体伤害"));
        Destroy(GameObject.FindGameObjectWithTag("受伤单体伤害"));
        战斗时间 += Time.deltaTime;
        敌方英雄产生时间 += Time.deltaTime;
        // 英雄信息 must run before 召唤英雄, because UI选择预制体 parses the strings it fills in the same
        // frame.
        英雄信息();
        英雄们招募值();
        召唤英雄();
        胜利判断和敌方生成();
        抽卡();
        
        // The tooltip is refreshed only while a prefab is resolved; a successful placement in 召唤英雄
        // nulls the prefab and clears the text.
        if (当前英雄预制体 != null)
        {
            提示框.text = "英雄招募消耗：" + 当前选择英雄招募消耗 + "\n名字：" + 当前选择英雄名字 + "\n攻击力：" + 当前选择英雄攻击力 + "\n攻击间隔："+ 当前选择英雄攻速 + "\n移动速度：" + 当前选择英雄移速 + "\n攻击范围："
                + 当前选择英雄攻击范围 + "\n生命值：" + 当前选择英雄生命值 + "\n售价：" + 当前选择英雄售价 + "\n品质：" + 当前选择英雄品质 + 
                    "\n技能名称：" + 当前选择英雄技能类别描述 + "\n生命偷取：" + 当前选择英雄生命偷取
                    + "\n护甲：" + 当前选择英雄护甲;
        }
    }
            
    public virtual void 胜利判断和敌方生成()
                {
                    int 获取关卡等级;
                    int 赢取后生成个数;
                    // PlayerPrefs.GetInt gives 0 when the key is missing; level 0 or above 50
                    // leaves the count at 0, so the timer still fires but the spawn loops run zero
                    // times.
                    获取关卡等级 = PlayerPrefs.GetInt("NPC_Level");

            //根据关卡确定生成间隔，默认为20秒一个
            赢取后生成个数 = 0;
                    敌方生成间隔 = 20;

                    if ((0 < 获取关卡等级) && (获取关卡等级 <= 10))
                    {
                        赢取后生成个数 = 1;
                        // Integer arithmetic that truncates: level 5 gives 20 - 100/25 = 16, and
                        // level 10 gives 20 - 200/30 = 20 - 6 = 14.
                        敌方生成间隔 = 20 - (20 * 获取关卡等级) / (20 + 获取关卡等级);
                    }
                    else if ((10 < 获取关卡等级) && (获取关卡等级 <= 30))
                    {
                        赢取后生成个数 = 2;
                        // The offset restarts each band, so level 11 gives 20 - 20/21 = 20 and
                        // level 20 gives 20 - 200/30 = 14.
                        敌方生成间隔 = 20 - (20 * (获取关卡等级 - 10)) / (20 + (获取关卡等级 - 10));
                    }
                    else if ((30 < 获取关卡等级) && (获取关卡等级 <= 50))
                    {
                        赢取后生成个数 = 3;
                        // Level 50 gives 20 - 400/40 = 10, the shortest interval these bands
                        // produce.
                        敌方生成间隔 = 20 - (20 * (获取关卡等级 - 30)) / (20 + (获取关卡等级 - 30));
                    }

                    //当玩家敌方水晶塔均被打破时，游戏先赢，赢取结束触发，可继续游戏
                    if (GameObject.Find("敌塔1") == null && GameObject.Find("敌塔2") == null && GameObject.Find("敌塔3") == null && !是否先赢)
                    {
                        
                        胜利失败显示.SetActive(true);
                        胜利失败显示.transform.Find("胜利").gameObject.SetActive(true);
                        是否先赢 = true;
                        // Experience is 30 times the level, for example 210 at level 7.
                        Player_Control.胜负经验值 = 30 * PlayerPrefs.GetInt("NPC_Level");
                    }

                    //根据玩家剩余的塔决定敌方出生点
                    if (敌方英雄产生时间 > 敌方生成间隔)
                    {
                        // Spawn point n is used only while tower 塔n exists; when more than one
                        // remains, the point is picked at random among them.
                        if (GameObject.Find("塔1") == null)
                        {
                            if (GameObject.Find("塔2") == null)
                            {
                                // If all three towers are gone but 是否先赢 is already set, neither
                                // branch runs and nothing spawns.
                                if (GameObject.Find("塔3") == null && !是否先赢)
                                {
                                    //当玩家三个都摧毁了，失败，失败结束触发，并不能继续游戏
                                    失败之后的行为();
                                }
                                else if (GameObject.Find("塔3") != null)
                                {
                                    for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                                    {
                                        // Random.Range on ints excludes the upper bound, so prefab
                                        // indices run from 0 to 30.
                                        随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                        敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点3").transform.position, transform.rotation);
                                        敌方英雄信息(敌人实例);
                                    }
                                }
                            }
                            else if (GameObject.Find("塔3") == null)
                            {
                                for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                                {
                                    随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                    敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点2").transform.position, transform.rotation);
                                    敌方英雄信息(敌人实例);
                                }
                            }
                            else
                            {
                                for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                                {
                                    随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                    // Only towers 2 and 3 remain here, and Random.Range(2, 4)
                                    // yields 2 or 3.
                                    敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点" + Random.Range(2, 4)).transform.position, transform.rotation);
                                    敌方英雄信息(敌人实例);
                                }
                            }
                        }
                        else if (GameObject.Find("塔2") == null)
                        {
                            if (GameObject.Find("塔3") == null)
                            {
                                for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                                {
                                    随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                    敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点1").transform.position, transform.rotation);
                                    敌方英雄信息(敌人实例);
                                }
                            }
                            else
                            {
                                //得到1或者3
                                int 出生点 = Random.Range(1, 3) == 1 ? 1 : 3;
                                // 出生点 was drawn from Random.Range(1, 3), which yields 1 or 2,
                                // mapped to point 1 or 3 with equal chance; every enemy in this
                                // batch shares it.
                                for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                                {
                                    随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                    敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点" + 出生点).transform.position, transform.rotation);
                                    敌方英雄信息(敌人实例);
                                }
                            }
                        }
                        else if (GameObject.Find("塔3") == null)
                        {
                            for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                            {
                                随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                // Towers 1 and 2 remain, and Random.Range(1, 3) yields 1 or 2,
                                // drawn anew for each enemy.
                                敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点" + Random.Range(1, 3)).transform.position, transform.rotation);
                                敌方英雄信息(敌人实例);
                            }
                        }
                        else
                        {
                            for (int 杯具 = 0; 杯具 < 赢取后生成个数; 杯具++)
                            {
                                随机敌人 = Resources.Load<GameObject>("Image" + Random.Range(0, 31));
                                // All towers stand, so each enemy picks point 1, 2 or 3.
                                敌人实例 = Instantiate(随机敌人, GameObject.Find("敌人出生点" + Random.Range(1, 4)).transform.position, transform.rotation);
                                敌方英雄信息(敌人实例);
                            }
                        }
                        // The timer resets after any expiry, including the loss branch, so the
                        // next check waits a full interval.
                        敌方英雄产生时间 = 0;
                    }
                }
    // 包括了获取当前卡片信息
    public void UI选择预制体()
    {
        if (当前选择英雄 != null)
        {
            // A sprite named "HERO (12)" becomes "12", which loads the resource "Image12".
            string 对应英雄物体名 = 当前选择英雄.GetComponent<UnityEngine.UI.Image>().sprite.name.Replace("HERO (", "").Replace(")", "");
            // Resources.Load returns the prefab asset itself; the stats written below sit on it
            // before 召唤英雄 instantiates it, so the clone carries them.
            当前英雄预制体 = Resources.Load<GameObject>("Image" + 对应英雄物体名);
            当前英雄预制体.name = 当前选择英雄.name;
            // float.Parse throws if 英雄信息 has not filled these strings with numbers, so they must
            // be valid whenever 当前选择英雄 is set.
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().消耗 = float.Parse(当前选择英雄招募消耗);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命值 = float.Parse(当前选择英雄生命值);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻击力 = float.Parse(当前选择英雄攻击力);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速 = float.Parse(当前选择英雄移速);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻击范围 = float.Parse(当前选择英雄攻击范围);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻速 = float.Parse(当前选择英雄攻速);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().售价 = float.Parse(当前选择英雄售价);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().技能名称 = 当前选择英雄技能类别描述;
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().品质 = 当前选择英雄品质;
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().名字 = 当前选择英雄名字;
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲 = float.Parse(当前选择英雄护甲);
            当前英雄预制体.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命偷取 = float.Parse(当前选择英雄生命偷取);
        }
    }

    //随机出15个数
    public void 随机牌序()
    {
        // The array starts as the identity order 0–14 before the shuffle.
        for (int 变量书 = 0; 变量书 < 15; 变量书++)
        {
            numArray[变量书] = 变量书;
        }
        随机顺序();
        // GetComponentInChildren<Transform> returns the 备战牌库 transform itself. Each
        // SetSiblingIndex shifts the other children, so GetChild(k) means whatever sits at
        // position k at that moment, and this pass repeats 15 times.
        for (int i = 0; i < 15; i++)
        {
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(0).SetSiblingIndex(numArray[0]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(1).SetSiblingIndex(numArray[1]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(2).SetSiblingIndex(numArray[2]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(3).SetSiblingIndex(numArray[3]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(4).SetSiblingIndex(numArray[4]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(5).SetSiblingIndex(numArray[5]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(6).SetSiblingIndex(numArray[6]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(7).SetSiblingIndex(numArray[7]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(8).SetSiblingIndex(numArray[8]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(9).SetSiblingIndex(numArray[9]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(10).SetSiblingIndex(numArray[10]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(11).SetSiblingIndex(numArray[11]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(12).SetSiblingIndex(numArray[12]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(13).SetSiblingIndex(numArray[13]);
            GameObject.Find("备战牌库").gameObject.transform.GetComponentInChildren<Transform>().GetChild(14).SetSiblingIndex(numArray[14]);
        }
    }

    public void 召唤英雄()
    {
        // Runs every frame, so the prefab and its stats follow the current selection even without
        // a click.
        UI选择预制体();
        if (当前选择英雄 != null)
        {
            // Placement is possible only when the cost is no more than the current resource value.
            if (float.Parse(当前选择英雄招募消耗) <= 招募值)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Ray 射线 = WorldCamera.ScreenPointToRay(Input.mousePosition);
                    // The raycast hits only colliders on layer 7, up to 1000 units away.
                    int 置入掩码 = 1 << 7;
                    RaycastHit 击中物体;
                    bool isHit = Physics.Raycast(射线, out 击中物体, 1000, 置入掩码);
                    if (isHit)
                    {
                        //绘制射线，便于调试
                        Debug.DrawLine(射线.origin, 击中物体.point);
                        
                        //得到相机射线所击中的物体
                        GameObject obj = 击中物体.collider.gameObject;
                        // Only these three tags accept a placement; a hit on any other layer 7
                        // object does nothing.
                        if (obj.tag == "战斗区域1" || obj.tag == "战斗区域2" || obj.tag == "战斗区域3")
                        {
                            if (当前英雄预制体 != null)
                            {
                                Instantiate(当前英雄预制体, 击中物体.point, transform.rotation);
                                提示框.text = null;
                                当前英雄预制体 = null;
                                // The cost is paid, and the card goes to 坟场, from which 抽卡 can
                                // later return it to 备战牌库.
                                招募值 = 招募值 - float.Parse(当前选择英雄招募消耗);
                                当前选择英雄.transform.SetParent(坟场.transform);
                                当前选择英雄 = null;
                            }
                        }
                    }

                }

            }

        }
    }

    public virtual void 英雄们招募值()
    {
        // The bar and text show the value from before this frame's growth.
        招募值条.value = 招募值;
        招募数值.text = 招募值.ToString();
        // The value is capped at 10 and negatives reset to 0; at 0.8 per second, filling from 0 to
        // 10 takes 12.5 seconds.
        if (招募值 >= 10)
        {
            招募值 = 10;
        }
        else if (招募值 < 10 && 招募值 >= 0)
        {
            招募值 = 招募值 + Time.deltaTime * 招募值多少倍增长;
        }
        else
        {
            招募值 = 0;
        }
    }

    //发牌流程
    public void 发牌流程()
    {
        // Each move removes a child from 备战牌库, so GetChild(i) skips one each time, and the cards
        // moved are the ones first at positions 0, 2, 4, 6 and 8.
        for (int i = 0; i < 5; i++)
        {
            备战牌库.transform.GetChild(i).gameObject.transform.SetParent(手牌.transform);
        }
    }
    public virtual void 抽卡()
    {
        // GetComponentsInChildren with includeInactive true also counts 备战牌库 itself, so a length
        // of 1 or less means it has no children.
        if (备战牌库.GetComponentsInChildren<Transform>(true).Length <= 1)
        {
            是否重洗牌库 = true;
        }
        // 手牌's count includes itself and every nested object, so drawing stops once that total
        // reaches 17.
        if (战斗时间 >= 抽卡间隔时间
            && 备战牌库.GetComponentsInChildren<Transform>(true).Length > 1
            && 手牌.GetComponentsInChildren<Transform>(true).Length < 17)
        {
            备战牌库.transform.GetChild(0).transform.SetParent(手牌.transform);
            // 战斗时间 keeps growing while no draw happens, so a draw follows at once when the deck or
            // hand allows it.
            战斗时间 = 0;
        }

        // Up to 15 cards return from 坟场 in their current order, without reordering; the flag
        // clears only once 坟场 is empty.
        if (是否重洗牌库 && 备战牌库.GetComponentsInChildren<Transform>(true).Length <= 1 && 坟场.GetComponentsInChildren<Transform>(true).Length > 1)
        {
            for (int 声明 = 0; 声明 < 15; 声明++)
            {
                if (坟场.GetComponentsInChildren<Transform>(true).Length > 1)
                {
                    // GetChild(0) is used each time because every move shifts the remaining
                    // children up by one.
                    坟场.transform.GetChild(0).transform.SetParent(备战牌库.transform);
                    提示重洗牌.text = "牌库没牌了，已将已使用英雄重新洗入牌库";
                }
            }
            if (坟场.GetComponentsInChildren<Transform>(true).Length <= 1)
            {
                是否重洗牌库 = false;
            }
        }
    }

    public void 依次换图片换名字()
    {
        // Each of the 15 slots takes its sprite and its name from PlayerPrefs keys ending in the
        // slot index; 英雄信息 later parses the name, so it must be "Image" followed by an integer.
        for (int 换图片1 = 0; 换图片1 < 15; 换图片1++)
        {
            GameObject.Find("备战牌库").transform.GetChild(换图片1).GetComponent<Image>().sprite = Resources.Load("HERO (" +
            PlayerPrefs.GetString("对应Sprite" + 换图片1) + ")", typeof(Sprite)) as Sprite;
            GameObject.Find("备战牌库").transform.GetChild(换图片1).name = "Image" +
            PlayerPrefs.GetString("卡组对应属性" + 换图片1);
        }
    }

    //随机出15个数
    public void 随机顺序()
    {
        Shuffle(numArray);
    }

    /// <summary>
    /// Fisher–Yates: each position i swaps with a random index in [i, length), since the int upper
    /// bound is exclusive, which gives every permutation equal chance.
    /// </summary>
    public void Shuffle(int[] intArray)
    {
        for (int i = 0; i < intArray.Length; i++)
        {
            var temp = intArray[i];
            var randomIndex = UnityEngine.Random.Range(i, intArray.Length);
            intArray[i] = intArray[randomIndex];
            intArray[randomIndex] = temp;
        }
    }
    public void 英雄信息()
    {
        if (当前选择英雄 != null)
        {
            // int.Parse throws unless the card name is "Image" followed by an integer; 读取xml属性 is
            // called again for each field, and indices 0–11 give the twelve strings in this order.
            当前选择英雄招募消耗 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[0];
            当前选择英雄名字 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[1];
            当前选择英雄攻击力 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[2];
            当前选择英雄生命值 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[3];
            当前选择英雄移速 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[4];
            当前选择英雄攻速 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[5];
            当前选择英雄攻击范围 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[6];
            当前选择英雄技能类别描述 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[7];
            当前选择英雄品质 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[8];
            当前选择英雄售价 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[9];
            当前选择英雄护甲 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[10];
            当前选择英雄生命偷取 = _英雄xml.读取xml属性(int.Parse(当前选择英雄.name.Replace("Image", "")))[11];
        }
    }
    public void 敌方英雄信息(GameObject object1)
    {
        // The sprite name "HERO (n)" gives the entry index n into the JSON array.
        编号 = int.Parse(object1.GetComponent<SpriteRenderer>().sprite.name.Replace("HERO (", "").Replace(")", ""));
        //JSON======================================可变================================================
        TextAsset 读取英雄数据 = Resources.Load("敌方数据") as TextAsset;
        // The resource is parsed again on every spawn. If 编号 is not below jo.Count, no entry
        // matches and the fields keep the previous call's values.
        JArray jo = JArray.Parse(读取英雄数据.text);
        //================================================================================
        for (int 循环 = 0; 循环 < jo.Count; 循环++)
        {
            if (循环 == 编号)
            {
                攻击力 = (float)jo[循环]["攻击力"];
                生命值 = (float)jo[循环]["生命值"];
                攻击范围 = (float)jo[循环]["攻击范围"];
                技能名称 = (string)jo[循环]["技能类别描述"];
                攻速 = (float)jo[循环]["攻速"];
                售价 = (float)jo[循环]["售价"];
                移速 = (float)jo[循环]["移速"];
                招募消耗 = (float)jo[循环]["消耗"];
                生命偷取 = (float)jo[循环]["生命偷取"];
                品质 = (string)jo[循环]["品质"];
                名字 = (string)jo[循环]["名字"];
                护甲 = (float)jo[循环]["护甲"];
                break;
            }
        }
        // Unlike UI选择预制体, this writes onto the spawned instance, and no cost is assigned.
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命值 = 生命值;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻击力 = 攻击力;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速 = 移速;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻击范围 = 攻击范围;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().攻速 = 攻速;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().售价 = 售价;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().技能名称 = 技能名称;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().品质 = 品质;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().名字 = 名字;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲 = 护甲;
        object1.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命偷取 = 生命偷取;
    }

    /// <summary>
    /// Setting 是否先赢 stops both the win check and further loss handling; the loss gives no
    /// experience.
    /// </summary>
    public void 失败之后的行为()
    {
        胜利失败显示.SetActive(true);
        胜利失败显示.transform.Find("失败").gameObject.SetActive(true);
        是否先赢 = true;
        Player_Control.胜负经验值 = 0;
    }
}
