/*
 * Drives the player on the overworld: a joystick moves it and picks a facing sprite, and trigger
 * contacts set the prompt text and what the E and F buttons act on. A dialog panel opened with E
 * is closed by Space or by walking away, which also destroys the NPC talked to. It also adds the
 * static 胜负经验值 to the saved total experience, saves the sum, turns it into a level and derives
 * three skill values from that level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Player_Control : MonoBehaviour
{
    public Joystick 玩家摇杆;
    public GameObject 背包;
    
    public GameObject 出战面板;
    private DialogSystem panel_DialogSystem;
    public GameObject panel;
    
    public Text 告辞对话;
    public GameObject 询问按钮;
    public Text LEVELText;

    public float Hspeed;
    public float Vspeed;
    
    public Text tishiText; // 提示
    public Text time; //玩家游戏时间
    private float gameT; //游戏时间
    public static Player_Control player_; //玩家
    private GameObject 已接触角色;
    private float 存储秒数;
    private bool isEnter;
    private bool isActive = true;
    public Collider2D collid;
    //经验值
    public Text 经验值;//玩家
    public Slider 经验值条;//玩家
    public static int 胜负经验值;//玩家
    public static int 主角等級;//玩家
    private int 主角总经验值;
    private int i;
    private int 当前经验值;
    //技能值
    public Text 抽卡间隔数值;
    public Text 招募值增长速度数值;
    public Text 每回合法力;
    
    
    
    // Start is called before the first frame update
    void Awake()
    {
        // Loaded in Awake so the total is in place before Start calls 经验值升级; a missing key reads
        // as 0.
        主角总经验值 = PlayerPrefs.GetInt("主角总经验值");
        
        
        player_ = this;
        panel_DialogSystem = panel.GetComponent<DialogSystem>();
        
    }
    
    void Start()
    {
        经验值升级();
        //给技能赋值
        抽卡间隔数值.text = (15f-主角等級*0.2f).ToString();
        招募值增长速度数值.text = (主角等級*0.03f+0.5f).ToString();
        每回合法力.text = (20f+0.3f*主角等級).ToString();
        
        
        //获取玩家上次保存的时间
        存储秒数 = PlayerPrefs.GetFloat("Player_Time");
        //获取玩家上次记录的坐标并设置
        var posX = PlayerPrefs.GetFloat("Player_PositionX");
        var posY = PlayerPrefs.GetFloat("Player_PositionY");
        // With no saved position both keys read 0, so the player starts at the origin.
        this.gameObject.transform.position = new Vector3(posX,posY,0);
    }
    
    void FixedUpdate()
    {

        // The axes, scaled by Hspeed and Vspeed, become an offset applied once per physics step,
        // with no deltaTime factor.
        float moveSpeed = 玩家摇杆.Horizontal * Hspeed;
        float mospeed = 玩家摇杆.Vertical * Vspeed;
        Vector3 move=new Vector3(moveSpeed ,mospeed, 0);
        transform.Translate(move);
        Player_walk();
        记录等级();
       
        
        
        // Space closes the dialog and resets the dialog index to 0, so the next conversation
        // starts from its first line; the NPC last talked to is destroyed.
        if (Input.GetKey(KeyCode.Space))
        {
            panel.SetActive(false);
            询问按钮.gameObject.SetActive(false);
            告辞对话.gameObject.SetActive(false);
            // 重新初始化
            panel_DialogSystem.index = 0;
            isActive = true;
            //销毁对象
            Destroy(已接触角色);
        }
        if (isEnter)
        {
            if (collid.tag=="世界遗迹")
            {
                tishiText.text = "世界遗迹(按F互动)";
            }
            if (collid.tag == "womenNPC"||collid.tag=="NPC")
            {
                tishiText.text = "NPC(按E对话)";
            }
            
        }
        if (!isEnter)
        {
            tishiText.text = "提示";
            // After leaving a trigger, a panel opened by E (isActive false) is closed the same way
            // as with Space. collid now holds the collider just exited, so the tag check is on the
            // NPC left behind.
            if (!isActive && panel.activeSelf == true)
            {
                if (collid.tag == "womenNPC" || collid.tag == "NPC")
                {
                    panel.SetActive(false);
                    询问按钮.gameObject.SetActive(false);
                    告辞对话.gameObject.SetActive(false);
                    // 重新初始化
                    panel_DialogSystem.index = 0;
                    isActive = true;
                    //销毁对象
                    Destroy(已接触角色);
                }
            }
            
        }
    }

    //玩家行走动画
    public void Player_walk()
    {
        //往北边走的动画
        if (玩家摇杆.Vertical + 玩家摇杆.Horizontal > 0 && 玩家摇杆.Vertical>玩家摇杆.Horizontal)
        {
            // The two tests split the stick into quarters by the lines V = H and V = -H. For
            // example V 0.8 and H 0.2 give a positive sum with V above H, so child 3 (north)
            // shows. On those lines, including a stick at rest, no branch runs and the last sprite
            // stays.
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
        }
        //往西边走动画
        if (玩家摇杆.Vertical + 玩家摇杆.Horizontal < 0 && 玩家摇杆.Vertical > 玩家摇杆.Horizontal)
        {
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
        //往南边走动画
        if (玩家摇杆.Vertical + 玩家摇杆.Horizontal < 0 && 玩家摇杆.Vertical < 玩家摇杆.Horizontal)
        {
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(true);
        }
        //往东边走动画
        if (玩家摇杆.Vertical + 玩家摇杆.Horizontal > 0 && 玩家摇杆.Vertical < 玩家摇杆.Horizontal)
        {
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        isEnter = true;
        collid = other;
        if (collid.tag == "womenNPC" || collid.tag == "NPC")
        {
            LEVELText.text = ("LEVEL."+collid.GetComponent<NPC_Events>().LEVEL);
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        isEnter = false;
        collid = other;
    }
    //对话
    public void E按钮()
    {
        // Acts only while touching a womenNPC or NPC; setting isActive false marks the panel as
        // opened by talking, which lets walking away close it.
        if (isEnter && collid.tag == "womenNPC")
        {
            已接触角色 = collid.gameObject;
            int x = Random.Range(3, 7);
            if (x < 3)
            {
                告辞对话.gameObject.SetActive(true);
            }

            if (x >= 3)
            {
                询问按钮.gameObject.SetActive(true);
            }
            panel.SetActive(true);
            //让暂停关闭
            isActive = false;
        }

        if (isEnter && collid.tag == "NPC")
        { 
            询问按钮.gameObject.SetActive(true);
            已接触角色 = collid.gameObject;
            panel.SetActive(true);
            isActive = false;
        }
    }
    
    public void F按钮()
    {
        if (collid!=null&&collid.tag == "世界遗迹")
        {
            //跳转战斗界面
            SceneManager.LoadScene("世界遗迹内");
        }
    }
    

    //保存等级
    public void 记录等级()
    {
        if (isEnter && collid != null)
        {
            if (collid.tag == "womenNPC" || collid.tag == "NPC")
            {
                // Written every physics step while touching an NPC, so the saved value is the
                // level of the last NPC touched.
                PlayerPrefs.SetInt("NPC_Level", collid.GetComponent<NPC_Events>().LEVEL);
            }
        }
    }
    
    public void 经验值升级()
    {
        // Adds the battle experience to the stored total and saves it; 胜负经验值 itself is not cleared
        // here.
        主角总经验值 += 胜负经验值;
        Debug.Log(主角总经验值);
        Debug.Log(当前经验值);
        PlayerPrefs.SetInt("主角总经验值", 主角总经验值);
        //升级经验值
        for (i = 1; i < 50; i++)
        {
           
            // Level i ends at total T(i) = 30(i² + 5i) - 80, so T(1) = 100, T(2) = 340 and T(3) =
            // 640. A total of 200 stops at i = 2, giving level 2 and 100 into the level; an exact
            // hit such as 340 moves to level 3 with 0 into it.
            if (30 * (i * i + 5 * i) - 80 == 主角总经验值)
            {
                i++;
                主角等級 = i;
                当前经验值 = 0;
                break;
            }
        
            else if (30 * (i * i + 5 * i) - 80 > 主角总经验值)
            {
                主角等級 = i;
                当前经验值 = 主角总经验值 - (30 * ((i - 1) * (i - 1) + 5 * (i - 1)) - 80);
                break;
            }
        }

        // T(50) is 82420, so any total from there is capped at level 50 and the surplus shows as
        // current experience.
        if (主角总经验值 >= 82420)
        {
            主角等級 = 50;
            当前经验值 = 主角总经验值 - 82420;
        }

        int j = i - 1;
        // Span of the current level, T(i) - T(i-1): for a total of 200 it is 340 - 100 = 240,
        // shown as 100/240.
        int 当前最大经验值 = (30 * (i * i + 5 * i) - 80) - (30 * (j * j + 5 * j) - 80);
        if (当前经验值 < 0)
        {
            当前经验值 = 主角总经验值;
            当前最大经验值 = (30 * (i * i + 5 * i) - 80) ;
            i = 1;
        }

        经验值.text=("当前等级："+主角等級+"当前经验值："+当前经验值+"/"+当前最大经验值);
        //经验值条
        经验值条.maxValue = (30 * (i * i + 5 * i) - 80) - (30 * (j * j + 5 * j) - 80);
        经验值条.value = 当前经验值;
    }
}
