/*
 * Drives one hero in a battle between two sides. A sphere trigger on this child object sets the
 * attack range, the parent's NavMeshAgent moves the hero, and the parent's tag decides its side
 * and its area, 1 to 3. OnTriggerStay records the opposite-side hero or tower in range in 碰撞物体 and
 * 碰撞物体和塔, and OnTriggerExit clears them when that collider leaves. Each Update picks and chases a
 * target, or searches the scene by tag when nothing is in range, then logs the target, restores
 * speed on a target change, fires when the timer allows, refreshes both sliders and calls the
 * skill at full mana. Firing sets 移速 to 0, so the hero halts while it keeps the same target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class 英雄基本移动技能等 : MonoBehaviour
{
    public float 消耗;

    public Slider 生命值条;
    public Slider 法力值条;
    /// <summary>
    /// Index of 碰撞物体和塔 in whichever attack list holds it, as computed on the previous Update; -1
    /// from Start and whenever the object is in neither list.
    /// </summary>
    int 存储选择攻击对象序号;

    /// <summary>
    /// Mana shown on 法力值条; reset to 0 in Start, and at 100 or more 法力值满时 calls the skill each
    /// frame.
    /// </summary>
    public float 法力值;
    /// <summary>
    /// Speed handed to the NavMeshAgent with every SetDestination; set to 0 when a shot is fired
    /// and copied back from 移动速度 when Update sees the target change.
    /// </summary>
    public float 移速;
    /// <summary>
    /// Copied into the sphere trigger's radius only in Start.
    /// </summary>
    public float 攻击范围;
    /// <summary>
    /// Seconds that must build up in 攻速时间 between two shots; a larger value means slower attacks.
    /// </summary>
    public float 攻速;
    public float 售价;
    public float 攻击力;
    public string 技能名称;
    public float 生命偷取;
    public float 生命值;
    /// <summary>
    /// Current health shown on 生命值条; Update clamps it to 生命值 each frame, so healing above the
    /// maximum is cut back.
    /// </summary>
    public float 当前生命值;
    public GameObject 攻击特效;
    public GameObject 攻击特效1;
    /// <summary>
    /// Seconds since the last shot, grown by Time.deltaTime each Update and reset to 0 on firing.
    /// </summary>
    float 攻速时间;
    public string 品质;
    public string 名字;
    public float 护甲;
    public bool 第一次生命值赋值;
    NavMeshAgent navMeshAgent;
    /// <summary>
    /// Opposite-side hero chosen as target; kept across frames until OnTriggerExit or 选择攻击塔 clears
    /// it.
    /// </summary>
    public GameObject 选择攻击对象; 
    /// <summary>
    /// Opposite-side tower chosen as target, with the same lifetime as 选择攻击对象.
    /// </summary>
    public GameObject 选择攻击塔对象; 
    public SphereCollider 攻击范围碰撞体;
    /// <summary>
    /// Base speed captured from 移速 in Start, so it can be restored after firing has zeroed 移速.
    /// </summary>
    public float 移动速度;

    /// <summary>
    /// Opposite-side hero or tower collider currently in range, from any area 1 to 3; the last one
    /// reported by OnTriggerStay wins, and it drives movement, attacks and the attack lists.
    /// </summary>
    public Collider 碰撞物体;
    bool 开关;
    /// <summary>
    /// Target of the most recent shot, set each time a projectile is spawned.
    /// </summary>
    public GameObject 指导弹道攻击对象;
    GameObject 储存攻击塔对象;
    /// <summary>
    /// When true, the next Update copies 移动速度 back into 移速 and clears the flag.
    /// </summary>
    bool 开关1;
    GameObject 英雄所有检测到的;
    GameObject 塔所有检测到的;
    /// <summary>
    /// Game object of the opposite-side hero or tower last in range; Update looks it up in the
    /// attack lists to detect a target change.
    /// </summary>
    GameObject 碰撞物体和塔;
    /// <summary>
    /// Result of the scene-wide tag search used when nothing is in range.
    /// </summary>
    GameObject 向塔移动;

    //碰到多个物体时，存储属于一个类型的碰撞物体（多个人形怪，多个塔）
    public List<GameObject> 友方英雄列表 = new List<GameObject>();
    /// <summary>
    /// Same-side heroes for an enemy-side parent; like 友方英雄列表, filled in OnTriggerStay without
    /// duplicates and pruned in OnTriggerExit.
    /// </summary>
    public List<GameObject> 敌方英雄列表 = new List<GameObject>();
    /// <summary>
    /// Every opposite-side hero or tower that has been 碰撞物体 for a friendly-side hero; this class
    /// only appends, so each object keeps its index, which Update compares to spot a target change.
    /// 敌方攻击对象列表 plays the same role for enemy-side heroes.
    /// </summary>
    public List<GameObject> 友方攻击对象列表= new List<GameObject>();
    public List<GameObject> 敌方攻击对象列表 = new List<GameObject>();

    /// <summary>
    /// Expects a NavMeshAgent on the parent and a SphereCollider on this object; both are read here
    /// without null checks.
    /// </summary>
    private void Start()
    {
        navMeshAgent = transform.parent.GetComponent<NavMeshAgent>();
        // The agent moves the parent without rotating it or aligning it to the NavMesh up axis.
        navMeshAgent.updateUpAxis = false;
        navMeshAgent.updateRotation = false;
        攻速时间 += Time.deltaTime;
        法力值 = 0;
        // Starting at 100 lets the first shot fire as soon as a target is in range, provided 攻速 is
        // at most 100.
        攻速时间 = 100;
        第一次生命值赋值 = true;
        攻击范围碰撞体 = GetComponent<SphereCollider>();
        // Reads 攻击范围 through GetComponent on this same object, so with one such component it is
        // this instance's value.
        攻击范围碰撞体.radius = GetComponent<英雄基本移动技能等>().攻击范围;
        // With 生命值 at 0 or below, the slider maximum and 当前生命值 keep whatever values they already
        // had.
        if (生命值>0)
        {
            生命值条.maxValue = 生命值;
            当前生命值 = 生命值;
        }
        移动速度 = 移速;
        开关1 = true;
        // -1 is IndexOf's not-found value, the same value Update stores while no target is listed.
        存储选择攻击对象序号 = -1;
    }
    //碰撞，如果对方是我方的敌人时进入这个判断，生成子弹，命中后打掉血。
    //判断出攻击者的类型：友方英雄，敌方英雄，友方建筑，敌方建筑，并同时得出敌方英雄类型。
    // Update is called once per frame
    void Update()
    {
        if (当前生命值>生命值)
        {
            当前生命值= 生命值;
        }
        // Order matters: targets and destination are settled first, the attack list is updated
        // before the index lookup below, and firing comes after the speed restore so a shot this
        // frame leaves 移速 at 0 for the next.
        确定敌人类型和移动();
        友敌方攻击对象列表();
        int 选择不同对象 = 存储选择攻击对象序号;
        // IndexOf gives -1 for the list the object is not in, so Max keeps the real index.
        // Example: friendly list [A, T] with 碰撞物体和塔 = T gives Max(1, -1) = 1; if the last frame
        // stored 0 for A, the target has changed.
        存储选择攻击对象序号  = System.Math.Max(友方攻击对象列表.IndexOf(碰撞物体和塔), 敌方攻击对象列表.IndexOf(碰撞物体和塔));
        // A null 碰撞物体和塔 also raises the flag, so speed is restored on every frame with nothing in
        // range.
        if (选择不同对象!= 存储选择攻击对象序号 || 碰撞物体和塔==null)
        {
            开关1 = true;
        }
        if (开关1)
        {
            移速 = 移动速度;
            开关1 = false;
        }
        碰撞攻击();
        // Time advances after 碰撞攻击, so a shot fired this frame leaves the timer at exactly one
        // frame's deltaTime.
        攻速时间 += Time.deltaTime;
        生命值条.value = 当前生命值;
        法力值条.value = 法力值;
        法力值满时();


    }
    /// <summary>
    /// Unity calls this for every collider that stays inside the trigger, once per physics step and
    /// separately for each collider, so when several enemies overlap, the last one processed in a
    /// step becomes 碰撞物体.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        //判断友方数组
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄") 
        {
            // Same-side heroes of any area are recorded once each; Contains keeps duplicates out
            // despite the per-step calls.
            if(other!=null && ( other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄"))
            {
                if (!友方英雄列表.Contains(other.gameObject))
            {
                    友方英雄列表.Add(other.gameObject);
            } 
            }
        }
        //判断敌方数组
        else if (transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (other != null)
            {
                if (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄")
                {
                    if (!敌方英雄列表.Contains(other.gameObject))
                    {
                        敌方英雄列表.Add(other.gameObject);
                    }
                }
            }
        }
        //碰撞物体和塔
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄")
        {
            if (other != null && (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄"|| other.tag == "敌塔1" || other.tag == "敌塔2" || other.tag == "敌塔3"))
            {
                // Accepts opposite heroes and towers of every area; 确定敌人类型和移动 later narrows
                // targets to the parent's own area.
                碰撞物体和塔 = other.gameObject;
            }
        }
        else if (transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (other != null)
            {
                if (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄"|| other.tag == "塔1" || other.tag == "塔2" || other.tag == "塔3")
                {
                    碰撞物体和塔 = other.gameObject;
                }
            }
        }


        //获取  碰撞物体
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄")
        {
            if (other != null)
            {
                if (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄")
                {
                    // Each call sees one collider with one tag, so at most one of the hero and
                    // tower checks here applies.
                    碰撞物体 = other;
                }
            }
            if(other!=null &&(other.tag == "敌塔1" || other.tag == "敌塔2" || other.tag == "敌塔3"))
                {
                碰撞物体 = other;
            }
        }
        else if (transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            // The enemy-side branch mirrors the friendly one with the tags swapped.
            if (other != null)
            {
                if (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄")
                {
                    碰撞物体 = other;
                }
            }
            if (other != null)
            {
                if (other.tag == "塔1" || other.tag == "塔2" || other.tag == "塔3")
                {
                    碰撞物体 = other;
                }
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
    }
    /// <summary>
    /// Undoes what OnTriggerStay recorded for the collider that leaves; the attack lists are left
    /// untouched.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        //离开攻击范围的不再是碰撞物体和攻击对象
        if (碰撞物体 == other)
        {
            // Clearing 碰撞物体和塔 with 碰撞物体 makes the next Update restore speed and switches 确定敌人类型和移动
            // to its scene-wide search.
            碰撞物体 = null;
            碰撞物体和塔 = null;
        }
        // Selections are compared by game object, so they clear even when a tag search set them
        // rather than this collider.
        if (选择攻击对象 == other.gameObject)
        {
            选择攻击对象 = null;
        }
        if (选择攻击塔对象 == other.gameObject)
        {
            选择攻击塔对象 = null;
        }
        //判断友方数组
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄") 
        {
            if (other != transform.parent && (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄"))
            {
                if (友方英雄列表.Contains(other.gameObject))
                {
                    友方英雄列表.Remove(other.gameObject);
                }
            }
        }
        //判断敌方数组
        if (transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            // Removal applies only to same-side heroes, matching what OnTriggerStay added.
            if (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄")
            {
                if (敌方英雄列表.Contains(other.gameObject))
                {
                    敌方英雄列表.Remove(other.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Chooses where the parent hero moves this frame. With something in range it may update one
    /// selection from 碰撞物体, then goes to whichever of 选择攻击对象 and 选择攻击塔对象 is set, letting 选择攻击塔
    /// break a tie; with nothing in range it heads for a same-area opposite hero found by tag, else
    /// that area's tower.
    /// </summary>
    public void 确定敌人类型和移动()
    {
        if (Time.timeScale == 1)
        {
            navMeshAgent.enabled = true;//自动关闭导航只在没有目标的这一帧关闭
        }
        // Each of the six branches keys on the parent's exact tag and only reacts to the opposite
        // hero or tower of the same area number; a collider from another area leaves both
        // selections as they were.
        if (transform.parent.gameObject.tag == "战斗区域1英雄" && 碰撞物体 != null)
        {
            if (碰撞物体.CompareTag("敌方战斗区域1英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if (碰撞物体.CompareTag("敌塔1"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            // Example: an area-1 tower was selected earlier and an area-1 enemy hero is in range
            // now; both are set, so the last case below lets 选择攻击塔 keep one and clear the other.
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                // Speed comes from 移速, which is 0 after a shot, so the hero stops while it keeps
                // attacking the same target.
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                // Neither selection is set, so when Time.timeScale is 1 the agent is disabled for
                // this frame and re-enabled at the top of the next call.
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                // 选择攻击塔 leaves at most one selection set; if its tag search returns null, both are
                // null and no destination is given this frame.
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "战斗区域2英雄" && 碰撞物体 != null)
        {
            // Area 2 repeats the area-1 logic with its own tags.
            if (碰撞物体.CompareTag("敌方战斗区域2英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if(碰撞物体.CompareTag("敌塔2"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "战斗区域3英雄" && 碰撞物体 != null)
        {
            if (碰撞物体.CompareTag("敌方战斗区域3英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if (碰撞物体.CompareTag("敌塔3"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域1英雄" && 碰撞物体 != null)
        {
            // Enemy-side branches mirror the friendly ones, targeting 战斗区域N英雄 heroes and 塔N
            // towers.
            if (碰撞物体.CompareTag("战斗区域1英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if (碰撞物体.CompareTag("塔1"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域2英雄" && 碰撞物体 != null)
        {
            if (碰撞物体.CompareTag("战斗区域2英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if (碰撞物体.CompareTag("塔2"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域3英雄" && 碰撞物体 != null)
        {
            if (碰撞物体.CompareTag("战斗区域3英雄"))
            {
                选择攻击对象 = 碰撞物体.gameObject;
            }
            else if (碰撞物体.CompareTag("塔3"))
            {
                选择攻击塔对象 = 碰撞物体.gameObject;
            }
            if (选择攻击对象 == null && 选择攻击塔对象 != null)
            {
                navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 == null)
            {
                navMeshAgent.SetDestination(选择攻击对象.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (选择攻击对象 == null && 选择攻击塔对象 == null)
            {
                自动关闭导航();
            }
            else if (选择攻击对象 != null && 选择攻击塔对象 != null)
            {
                选择攻击塔();
                if (选择攻击对象 != null && 选择攻击塔对象 == null)
                {
                    navMeshAgent.SetDestination(选择攻击对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
                else if (选择攻击对象 == null && 选择攻击塔对象 != null)
                {
                    navMeshAgent.SetDestination(选择攻击塔对象.transform.position);
                    navMeshAgent.speed = 移速;
                }
            }
        }
        else if (transform.parent.gameObject.tag == "战斗区域1英雄" && 碰撞物体 == null)
        {
            // FindGameObjectWithTag returns some active object with the tag, not necessarily the
            // nearest; if neither a hero nor a tower of the area exists, no new destination is
            // set.
            if(GameObject.FindGameObjectWithTag("敌方战斗区域1英雄")!=null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌方战斗区域1英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if(GameObject.FindGameObjectWithTag("敌塔1")!=null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌塔1");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
        else if (transform.parent.gameObject.tag == "战斗区域2英雄" && 碰撞物体 == null)
        {
            if (GameObject.FindGameObjectWithTag("敌方战斗区域2英雄") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌方战斗区域2英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (GameObject.FindGameObjectWithTag("敌塔2") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌塔2");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
        else if (transform.parent.gameObject.tag == "战斗区域3英雄" && 碰撞物体 == null)
        {
            if (GameObject.FindGameObjectWithTag("敌方战斗区域3英雄") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌方战斗区域3英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (GameObject.FindGameObjectWithTag("敌塔3") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("敌塔3");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域1英雄" && 碰撞物体 == null)
        {
            // The enemy-side fallback searches 战斗区域1英雄 first and then 塔1, mirroring the friendly
            // one.
            if (GameObject.FindGameObjectWithTag("战斗区域1英雄") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("战斗区域1英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (GameObject.FindGameObjectWithTag("塔1") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("塔1");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域2英雄" && 碰撞物体 == null)
        {
            if (GameObject.FindGameObjectWithTag("战斗区域2英雄") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("战斗区域2英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (GameObject.FindGameObjectWithTag("塔2") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("塔2");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
        else if (transform.parent.gameObject.tag == "敌方战斗区域3英雄" && 碰撞物体 == null)
        {
            if (GameObject.FindGameObjectWithTag("战斗区域3英雄") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("战斗区域3英雄");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
            else if (GameObject.FindGameObjectWithTag("塔3") != null)
            {
                向塔移动 = GameObject.FindGameObjectWithTag("塔3");
                navMeshAgent.SetDestination(向塔移动.transform.position);
                navMeshAgent.speed = 移速;
            }
        }
    }
    /// <summary>
    /// Resolves the case where both a hero and a tower are selected by keeping one. A coin flip
    /// picks the hero on 0; on 1 it picks the tower only if 碰撞物体 is this area's tower, else the
    /// hero. So with a tower in range the odds are 50/50, and with a hero in range the hero always
    /// wins.
    /// </summary>
    public void 选择攻击塔()
    {
        if (transform.parent.tag == "敌方战斗区域1英雄")
        {
            // The integer overload excludes the upper bound, so the result is 0 or 1.
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                // The hero comes from a scene-wide tag search, so it can differ from the one
                // inside the trigger and can be null.
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域1英雄");
                选择攻击塔对象 = null;
            }
            else if(碰撞物体!=null)
            {
                if(碰撞物体.CompareTag("塔1"))
                {
                    // Tag lookup again, which can return a different area-1 tower than the
                    // collider in range.
                    选择攻击塔对象 = GameObject.FindGameObjectWithTag("塔1");
                    选择攻击对象 = null;
                    Debug.Log("切换为打塔");
                }
                else
                {
                    选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域1英雄");
                    选择攻击塔对象 = null;
                }
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域1英雄");
                选择攻击塔对象 = null;
            }
        }
        else if (transform.parent.tag == "敌方战斗区域2英雄")
        {
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域2英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体 == null)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域2英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体.CompareTag("塔2"))
            {
                选择攻击塔对象 = GameObject.FindGameObjectWithTag("塔2");
                选择攻击对象 = null;
                Debug.Log("切换为打塔");
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域2英雄");
                选择攻击塔对象 = null;
            }
        }
        else if (transform.parent.tag == "敌方战斗区域3英雄")
        {
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域3英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体 == null)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域3英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体.CompareTag("塔3"))
            {
                选择攻击塔对象 = GameObject.FindGameObjectWithTag("塔3");
                选择攻击对象 = null;
                Debug.Log("切换为打塔");
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域3英雄");
                选择攻击塔对象 = null;
            }
        }
        else if (transform.parent.tag == "战斗区域1英雄")
        {
            // Friendly-side branches mirror the enemy ones with the tag names swapped.
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域1英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体 == null)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域1英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体.CompareTag("敌塔1"))
            {
                选择攻击塔对象 = GameObject.FindGameObjectWithTag("敌塔1");
                选择攻击对象 = null;
                Debug.Log("切换为打塔");
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域1英雄");
                选择攻击塔对象 = null;
            }
        }
        else if (transform.parent.tag == "战斗区域2英雄")
        {
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域2英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体 == null)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域2英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体.CompareTag("敌塔2"))
            {
                选择攻击塔对象 = GameObject.FindGameObjectWithTag("敌塔2");
                选择攻击对象 = null;
                Debug.Log("切换为打塔");
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域2英雄");
                选择攻击塔对象 = null;
            }
        }
        else if (transform.parent.tag == "战斗区域3英雄")
        {
            int 允许自己攻击自己 = Random.Range(0, 2);
            if (允许自己攻击自己 == 0)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域3英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体 == null)
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域3英雄");
                选择攻击塔对象 = null;
            }
            else if (碰撞物体.CompareTag("敌塔3"))
            {
                选择攻击塔对象 = GameObject.FindGameObjectWithTag("敌塔3");
                选择攻击对象 = null;
                Debug.Log("切换为打塔");
            }
            else
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域3英雄");
                选择攻击塔对象 = null;
            }
        }
    }
    /// <summary>
    /// Calls 技能入座 on the parent's 技能 component once 法力值 reaches 100; it does not lower 法力值 itself,
    /// so the call repeats on every Update while mana stays at or above 100.
    /// </summary>
    public void 法力值满时()
    {
        if (法力值 >= 100)
        {
            transform.parent.GetComponent<技能>().技能入座();
        }
    }

    /// <summary>
    /// Only acts when Time.timeScale is exactly 1, so a paused or sped-up game leaves the agent as
    /// it is. With no hero selected the agent is turned off; 确定敌人类型和移动 turns it back on at its
    /// start each frame.
    /// </summary>
    public void 自动关闭导航()
    {
        if(Time.timeScale == 1 && 选择攻击对象 == null)
        {
            navMeshAgent.enabled = false;
        }
        if(Time.timeScale == 1 && 选择攻击对象 != null)
        {
            navMeshAgent.enabled = true;
        }
    }

    /// <summary>
    /// Fires at most once per 攻速 seconds at 碰撞物体 when it is an opposite-side hero or tower of any
    /// area. A shot spawns the side's effect prefab at the parent's position, parents it to the
    /// hero, zeroes 移速, resets the timer and records the target. Example: 攻速 = 1.5 at 60 frames per
    /// second gives about 90 frames between shots.
    /// </summary>
    public void 碰撞攻击()
    {
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄")
        {
            if (碰撞物体 != null)
            {
                if (碰撞物体.tag == "敌方战斗区域1英雄" || 碰撞物体.tag == "敌方战斗区域2英雄" || 碰撞物体.tag == "敌方战斗区域3英雄")

                    if (攻速时间 >= gameObject.GetComponent<英雄基本移动技能等>().攻速)
                {
                    GameObject 子弹 = Instantiate(攻击特效, transform.parent.gameObject.transform.position, 攻击特效.transform.rotation);
                    // Parenting keeps the spawned object inside the hero's hierarchy.
                    子弹.transform.SetParent(gameObject.transform.parent.transform);
                    移速 = 0;
                    攻速时间 = 0;
                    指导弹道攻击对象 = 碰撞物体.gameObject;
                    Debug.Log(指导弹道攻击对象.name + "   999");
                }
            }
            if(碰撞物体 != null)
            {
                // The hero and tower checks exclude each other since a collider has one tag, and a
                // shot above would already have reset the timer.
                if(碰撞物体.tag == "敌塔1" || 碰撞物体.tag == "敌塔2" || 碰撞物体.tag == "敌塔3")
                if (攻速时间 >= gameObject.GetComponent<英雄基本移动技能等>().攻速)
                {
                    GameObject 子弹 = Instantiate(攻击特效, transform.parent.gameObject.transform.position, 攻击特效.transform.rotation);
                    子弹.transform.SetParent(gameObject.transform.parent.transform);
                    移速 = 0;
                    攻速时间 = 0;
                    指导弹道攻击对象 = 碰撞物体.gameObject;
                    Debug.Log(指导弹道攻击对象.name + "   999");
                }
            }
        }
        else if (transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (碰撞物体 != null)
                {
                if (碰撞物体.tag == "战斗区域1英雄" || 碰撞物体.tag == "战斗区域2英雄" || 碰撞物体.tag == "战斗区域3英雄")
                    if (攻速时间 >= gameObject.GetComponent<英雄基本移动技能等>().攻速)
                    {
                        // Enemy-side heroes spawn 攻击特效1 instead of 攻击特效; the other firing steps
                        // match.
                        GameObject 子弹 = Instantiate(攻击特效1, transform.parent.gameObject.transform.position, 攻击特效1.transform.rotation);
                        子弹.transform.SetParent(transform.parent.transform);
                        移速 = 0;
                        攻速时间 = 0;
                        指导弹道攻击对象 = 碰撞物体.gameObject;
                        Debug.Log(指导弹道攻击对象.name + "   999");
                    }
                }
            if (碰撞物体 != null)
            {
                if(碰撞物体.tag == "塔1" || 碰撞物体.tag == "塔2" || 碰撞物体.tag == "塔3")
                {
                    if (攻速时间 >= gameObject.GetComponent<英雄基本移动技能等>().攻速)
                    {
                        GameObject 子弹 = Instantiate(攻击特效1, transform.parent.gameObject.transform.position, 攻击特效1.transform.rotation);
                        子弹.transform.SetParent(transform.parent.transform);
                        移速 = 0;
                        攻速时间 = 0;
                        指导弹道攻击对象 = 碰撞物体.gameObject;
                        Debug.Log(指导弹道攻击对象.name + "   999");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Appends 碰撞物体's game object to the side's attack list when it is an opposite hero or tower of
    /// any area, skipping duplicates; nothing here removes entries.
    /// </summary>
    public void 友敌方攻击对象列表()
    {
        //判断友方数组
        if (transform.parent.tag == "战斗区域1英雄" || transform.parent.tag == "战斗区域2英雄" || transform.parent.tag == "战斗区域3英雄")
        {
            if (碰撞物体 != null)
            {
                if (碰撞物体.tag == "敌方战斗区域1英雄" || 碰撞物体.tag == "敌方战斗区域2英雄" || 碰撞物体.tag == "敌方战斗区域3英雄")
                {
                    // Contains keeps one entry per object, so its index stays fixed for the change
                    // detection in Update.
                    if (!友方攻击对象列表.Contains(碰撞物体.gameObject))
                    {
                        友方攻击对象列表.Add(碰撞物体.gameObject);
                    }
                }
            }
            if (碰撞物体 != null)
            {
                if (碰撞物体.tag == "敌塔1" || 碰撞物体.tag == "敌塔2" || 碰撞物体.tag == "敌塔3")
                {
                    if (!友方攻击对象列表.Contains(碰撞物体.gameObject))
                    {
                        友方攻击对象列表.Add(碰撞物体.gameObject);
                    }
                }
            }
        }
        //判断敌方数组
        else if(transform.parent.tag == "敌方战斗区域1英雄" || transform.parent.tag == "敌方战斗区域2英雄" || transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (碰撞物体 != null)
                {
                if (碰撞物体.tag == "战斗区域1英雄" || 碰撞物体.tag == "战斗区域2英雄" || 碰撞物体.tag == "战斗区域3英雄")
                    {
                        // The enemy-side list gets the same treatment with friendly heroes and 塔N
                        // towers.
                        if (!敌方攻击对象列表.Contains(碰撞物体.gameObject))
                    {
                        敌方攻击对象列表.Add(碰撞物体.gameObject);
                    }
                }
            }
            if (碰撞物体 != null)
            {
                if (碰撞物体.tag == "塔1" || 碰撞物体.tag == "塔2" || 碰撞物体.tag == "塔3")
                {
                    if (!敌方攻击对象列表.Contains(碰撞物体.gameObject))
                    {
                        敌方攻击对象列表.Add(碰撞物体.gameObject);
                    }
                }
            }
        }
    }

}
