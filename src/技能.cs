/*
 * Runs one hero's special skill, chosen by the name of its sprite, against heroes found by tag.
 * 技能入座 picks the skill. One-shot skills act within a single call: area damage, instant heals, card
 * draws, 招募值 changes, clones and marked single-target hits. The dash, teleport and over-time heal
 * skills keep their progress in shared fields (持续计时, 每秒计时, x and the 开关 flags) and finish only
 * across repeated calls. Sides come from tags: 战斗区域1英雄 to 3 on one side and 敌方战斗区域1英雄 to 3 on the
 * other, with the digit naming one of three areas. Stats are read and written on the 英雄基本移动技能等
 * component under each hero's 攻击距离 child. Most skills end by setting its 法力值 to 0 and spawning a
 * copy of 弹幕 whose 图文弹幕 text describes the effect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects its GameObject to have a SpriteRenderer, a NavMeshAgent and a child named 攻击距离 carrying
/// 英雄基本移动技能等, and expects a Main Camera in the scene; without the child, Start throws a null
/// reference.
/// </summary>
public class 技能 : MonoBehaviour
{ 
    /// <summary>
    /// Prefab that the single-target hit skills spawn at the hero and parent to it; they retag the
    /// copy as 单体伤害 or 受伤单体伤害.
    /// </summary>
    public GameObject 攻击特效;
    /// <summary>
    /// Seconds elapsed in the current timed skill. The status skills subtract from it to extend
    /// their window, and every timed skill sets it back to 0 when its window closes.
    /// </summary>
    private float 持续计时;
    /// <summary>
    /// Seconds since the last tick of an over-time heal. The heals reset it after each tick, while
    /// the dash and teleport status skills only add to it and print it.
    /// </summary>
    private float 每秒计时;
    /// <summary>
    /// Read only by 群体持续治疗, which ticks only while it is false; 单体持续治疗 sets it true when its window
    /// closes.
    /// </summary>
    private bool 是否治疗;
    /// <summary>
    /// Multiplier stored by the two single-target hit methods, for example 2.5 for sprite HERO (4).
    /// </summary>
    public float 单体伤害;
    /// <summary>
    /// Multiplier stored by 受伤单体百分比伤害, for example 4.5, when the hero is at or below half its 生命值.
    /// </summary>
    public float 受伤伤害;
    
    /// <summary>
    /// An active hero of the opposing side in the same-numbered area, refreshed by 确定敌人类型和移动 on
    /// every call of the dash and teleport skills.
    /// </summary>
    private GameObject 选择攻击对象;
    /// <summary>
    /// Used here only for Warp, by the two teleport skills.
    /// </summary>
    private NavMeshAgent 自动寻路;
    /// <summary>
    /// Set once the timed buff has been applied in the current window, so the stat change is made a
    /// single time; cleared with the other flags when the window closes.
    /// </summary>
    private bool 是否第一次加状态;
    /// <summary>
    /// Shared counter. It holds window extensions in the status skills, heals or ticks in the heal
    /// skills, and a running total of hits in 覆盖范围伤害, where it only grows and feeds the debug log.
    /// </summary>
    private int x = 0;
    /// <summary>
    /// Public flag that keeps the opening hit of the dash and teleport skills to one per window;
    /// cleared when the window closes.
    /// </summary>
    public bool 攻击一次开关;
    /// <summary>
    /// Marks that the current window has ended, and triggers the reset in the same call. The
    /// over-time heals use it to spawn their first message only once.
    /// </summary>
    private bool 开关 = false;
    /// <summary>
    /// One-time guard for the start of a window: the speed-15 boost in 冲锋状态, the first warp in the
    /// teleport skills, and the target-name message in 单体持续治疗.
    /// </summary>
    private bool 开关2 = false;
    /// <summary>
    /// Set when a dashing hero comes within 2.5 units of its target, so 移速 drops to 2 only once.
    /// The refresh skills also set it on a kill in 法力值 mode and read it when their window ends.
    /// </summary>
    private bool 开关3 = false;
    /// <summary>
    /// Speed-boost guard used only by 冲锋刷新, in the role 开关2 plays for 冲锋状态.
    /// </summary>
    private bool 开关4 = false;
    /// <summary>
    /// Area number rolled once in Start. Random.Range with int arguments excludes the maximum, so
    /// Range(1, 4) gives 1, 2 or 3.
    /// </summary>
    private int 随机数1 = 0;
    /// <summary>
    /// Rolled once in Start as 1 or 2. 附近一条路选敌 turns 2 into 3 for the middle area, so it ends up
    /// naming area 1 or area 3.
    /// </summary>
    private int 随机数2 = 0;
    /// <summary>
    /// Prefab carrying a 图文弹幕 component. Each message is a fresh copy, named after this hero's
    /// sprite, with its 弹幕内容 set.
    /// </summary>
    public GameObject 弹幕;
    /// <summary>
    /// Last message copy spawned, kept only long enough to set its name and text right after
    /// Instantiate.
    /// </summary>
    private GameObject 弹幕实例;
    public int 图片编号;
    /// <summary>
    /// Read by the dash and teleport skills. An entry equal to the current 选择攻击对象 of 英雄基本移动技能等
    /// counts once and is then set to null. This class never adds to the list.
    /// </summary>
    public List<GameObject> 击败对方 = new List<GameObject>();
    /// <summary>
    /// Scratch buffer that the four area selectors fill and 覆盖范围伤害 empties after dealing damage, so
    /// each cast starts empty. Duplicates are not filtered.
    /// </summary>
    public List<GameObject> 覆盖选敌= new List<GameObject>();
    /// <summary>
    /// Used by 单体持续治疗, which points it at its side's hero list on each call; 单体治疗 declares a local
    /// of the same name that hides this field.
    /// </summary>
    public List<GameObject> 治疗目标 = new List<GameObject>();
    // Start is called before the first frame update
    SpriteRenderer gameObject_SpriteRenderer;
    /// <summary>
    /// This hero's own stat component, cached in Start from the 攻击距离 child and used by nearly every
    /// skill.
    /// </summary>
    private 英雄基本移动技能等 攻击距离_英雄基本移动技能等;
    /// <summary>
    /// Fight and Fight2 both live on the Main Camera. The card and 招募值 skills pick one by active
    /// scene name: NEW_FN uses Fight and 回合+即时 uses Fight2.
    /// </summary>
    private Fight Camera_Fight;
    private Fight2 Camera_Fight2;
    /// <summary>
    /// Caches components and rolls the two area numbers once, so the random-area skills keep the
    /// same choice for the life of this hero.
    /// </summary>
    void Start()
    {
        // Main Camera is looked up by name. GetComponent returns null for whichever of Fight or
        // Fight2 is absent, and only the one matching the active scene is used later.
        Camera_Fight2=GameObject.Find("Main Camera").GetComponent<Fight2>();
        Camera_Fight=GameObject.Find("Main Camera").GetComponent<Fight>();
        攻击距离_英雄基本移动技能等 = transform.Find("攻击距离").GetComponent<英雄基本移动技能等>();
        gameObject_SpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        随机数1 = Random.Range(1, 4);
        随机数2=Random.Range(1, 3);
        自动寻路 = GetComponent<NavMeshAgent>();
        
    }
    /// <summary>
    /// Entry point: compares the current sprite name with each listed name and calls the matching
    /// skill. The tests are separate ifs, but no two names match, so at most one skill runs per
    /// call and an unlisted sprite runs nothing. Timed skills add Time.deltaTime on each call, so
    /// they progress only while this method keeps being called frame after frame.
    /// </summary>
    public  void 技能入座()
    {  
        if(gameObject_SpriteRenderer.sprite.name=="HERO (3)")
        {
            HERO10();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (14)")
        {
            HERO41();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (22)")
        {
            HERO72();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (29)")
        {
            HERO103();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (2)")
        {
            HERO2();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (5)")
        {
            HERO31();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (7)")
        {
            HERO12();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (12)")
        {
            HERO21();
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (4)")
        {
            // HERO (4) and HERO (13) share the 2.5 multiplier, and HERO (1) and HERO (0) share the
            // wounded 4.5 hit.
            单体百分比伤害(2.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (1)")
        {
            受伤单体百分比伤害(4.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (13)")
        {
            单体百分比伤害(2.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (0)")
        {
            受伤单体百分比伤害(4.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (15)")
        {
            // Clone count and stat scale trade off: 1 clone at 0.6, 2 at 0.3, 3 at 0.15.
            召唤分身(1,0.6f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (23)")
        {
            召唤分身(2,0.3f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (17)")
        {
            召唤分身(3,0.15f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (18)")
        {
            // Over-time heals take the per-tick fraction of the caster's 生命值 and a duration in
            // seconds; 0.1 over 5 gives about five ticks of 10%.
            单体持续治疗(0.1f, 5);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (53)")
        {
            群体持续治疗(0.3f, 5);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (25)")
        {
            单体治疗(0.3f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (9)")
        {
            单体持续治疗(0.2f, 3);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (19)")
        {
            群体治疗(0.32f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (26)")
        {
            群体持续治疗(0.160f, 4);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (10)")
        {
            // Refresh skills take the hit multiplier, buff fraction, mode and value. In 法力值 mode
            // the value becomes the new 法力值; in 生命值 mode it is the fraction of 生命值 healed per
            // counted kill.
            冲锋刷新(3, 0.25f, "法力值", 80);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (11)")
        {
            瞬移刷新(3, 0.30f, "生命值", 0.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (16)")
        {
            // Status skills take the hit multiplier, stat factor, window length and seconds added
            // per counted kill. 瞬移状态 multiplies 移速 by the factor, and 冲锋状态 divides 攻速 by it.
            瞬移状态(3, 2, 10, 2);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (27)")
        {
            冲锋刷新(3, 0.2f, "生命值", 0.5f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (28)")
        {
            冲锋状态(3, 4, 6, 2);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (30)")
        {
            瞬移刷新(3, 0.3f, "法力值", 80);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (6)")
        {
            // Area damage takes the area rule, the multiplier on the caster's 攻击力, and the
            // fraction of each target's own 生命值; the full-screen version uses smaller values.
            覆盖范围伤害("本条路",1.5f, 0.2f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (20)")
        {
            覆盖范围伤害("随机一条路",1.5f,0.2f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (21)")
        {
            覆盖范围伤害("附近一条路",1.5f,0.2f);
        }
        if(gameObject_SpriteRenderer.sprite.name== "HERO (24)")
        {
            覆盖范围伤害("全屏", 0.5f, 0.07f);
        }
     }
     /// <summary>
     /// Fills 覆盖选敌 through the selector named by a, spawning a message first. It then deals each
     /// entry 攻击力 × b of this hero plus c × that target's own 生命值. With b = 1.5, 攻击力 100, c = 0.2
     /// and a target 生命值 of 1000, the target loses 150 + 200 = 350. An unknown a selects nobody,
     /// but 法力值 is still set to 0.
     /// </summary>
     private void 覆盖范围伤害(string a, float b,float c)
     {
        
        if(a=="本条路")
        {
            弹幕实例 = Instantiate(弹幕);
            弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "本条路造成伤害";
            本条路选敌();
            

        }
        else if(a=="随机一条路")
        {
             弹幕实例 = Instantiate(弹幕);
             弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "随机一条路造成伤害";
            随机一条路选敌();
        }
        else if(a=="附近一条路")
        {
             弹幕实例 = Instantiate(弹幕);
             弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "附近一条路造成伤害";
            附近一条路选敌();
        }
        else if(a=="全屏")
        {
             弹幕实例 = Instantiate(弹幕);
             弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "全屏造成伤害";
            全屏();
        }
        // Null entries and objects named 塔1 are skipped; every other entry must have a 攻击距离 child
        // with 英雄基本移动技能等.
        for(int i = 0; i < 覆盖选敌.Count; i++)
        {   
            if(覆盖选敌[i]!=null && 覆盖选敌[i].name!="塔1")
            {
                覆盖选敌[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 -= 攻击距离_英雄基本移动技能等.攻击力 * b;
                覆盖选敌[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 -= 覆盖选敌[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().生命值 *c;
                x++;
                Debug.Log(x.ToString()+"攻击人数");
            }
        }
        // Clearing here keeps the next cast from hitting this cast's targets again.
        覆盖选敌.Clear();
        攻击距离_英雄基本移动技能等.法力值 = 0;
     }
     /// <summary>
     /// Adds every active opposing hero whose tag has the same area number as this hero.
     /// FindGameObjectWithTag guards each loop, and FindGameObjectsWithTag returns only active
     /// objects. A tag outside the six known ones adds nothing.
     /// </summary>
     public void 本条路选敌()
     {
        if(this.gameObject.tag== "战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域1英雄")!=null)
            {
                   for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄")[i]);
                     }
            }
                return;
         
        }
        else if(this.gameObject.tag== "战斗区域2英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域2英雄")!=null)
            {
                
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域3英雄")!=null)
            {

                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域1英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域1英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域1英雄")[i]);
                     }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域2英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域2英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域2英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域3英雄")
        {
            if (GameObject.FindGameObjectWithTag("战斗区域3英雄") != null)
            {
                for (int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域3英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域3英雄")[i]);
                }
            }       
        }
     }
     /// <summary>
     /// Adds every opposing hero in area 随机数1. Within each side the three branches do the same
     /// thing, so only the side matters. Because 随机数1 is fixed in Start, repeat casts by the same
     /// hero keep choosing the same area.
     /// </summary>
     public void 随机一条路选敌()
     {
         if(this.gameObject.tag== "战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")[i]);
                     }
            }
                return;
         
        }
        else if(this.gameObject.tag== "战斗区域2英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数1.ToString()+"英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄")[i]);
                     }
            }
                return;
         
        }
        else if(this.gameObject.tag== "敌方战斗区域2英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                        for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                        {
                            覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄")[i]);
                        }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域"+随机数1.ToString()+"英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域"+随机数1.ToString()+"英雄")[i]);
                     }
            }              
        }
     }
     /// <summary>
     /// Picks the opposing area next to this hero's: from area 1 or 3 it is area 2, and from area 2
     /// it is area 1 or 3, depending on 随机数2.
     /// </summary>
     public void 附近一条路选敌()
     {
        if(this.gameObject.tag== "战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域2英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄")[i]);
                     }
            }
                return;
         
        }
        else if(this.gameObject.tag== "战斗区域2英雄")
        {
            // Maps 2 to 3 and leaves 1. The result is written back to the field, and 3 matches
            // neither branch, so it stays 3 on later calls; a hero that rolled 2 hits area 3 on
            // every cast.
            if(随机数2==1)
            {
                随机数2=1;
            }
            else if(随机数2==2)
            {
                随机数2=3;
            }
            if(GameObject.FindGameObjectWithTag("敌方战斗区域"+随机数2.ToString()+"英雄")!=null)
            {
                
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数2.ToString()+"英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域"+随机数2.ToString()+"英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域2英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域1英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域2英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域2英雄")[i]);
                     }
            }
                return;
         
        }
        else if(this.gameObject.tag== "敌方战斗区域2英雄")
        {
            if(随机数2==1)
            {
                随机数2=1;
            }
            else if(随机数2==2)
            {
                随机数2=3;
            }
            if(GameObject.FindGameObjectWithTag("战斗区域"+随机数2.ToString()+"英雄")!=null)
            {
                
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域"+随机数2.ToString()+"英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域"+随机数2.ToString()+"英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag== "敌方战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域2英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域2英雄")[i]);
                }
            }
            return;
        }
     }
     /// <summary>
     /// Adds every opposing hero in all three areas. The side is decided by whether this hero's tag
     /// is one of the three 战斗区域 tags or one of the three 敌方 tags.
     /// </summary>
     public void 全屏()
     {
        if(this.gameObject.tag=="战斗区域1英雄"||this.gameObject.tag=="战斗区域2英雄"||this.gameObject.tag=="战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("敌方战斗区域1英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄").Length; i++)
                     {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄")[i]);
                     }
            }
            if(GameObject.FindGameObjectWithTag("敌方战斗区域2英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄")[i]);
                }
            }
            if(GameObject.FindGameObjectWithTag("敌方战斗区域3英雄")!=null)
            {

                for(int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄")[i]);
                }
            }
            return;
        }
        else if(this.gameObject.tag=="敌方战斗区域1英雄"||this.gameObject.tag=="敌方战斗区域2英雄"||this.gameObject.tag=="敌方战斗区域3英雄")
        {
            if(GameObject.FindGameObjectWithTag("战斗区域1英雄")!=null)
            {
                    for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域1英雄").Length; i++)
                    {
                         覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域1英雄")[i]);
                     }
            }
            if(GameObject.FindGameObjectWithTag("战斗区域2英雄")!=null)
            {
                for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域2英雄")[i]);
                }
            }
            if(GameObject.FindGameObjectWithTag("战斗区域3英雄")!=null)
            {

                for(int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域3英雄").Length; i++)
                {
                     覆盖选敌.Add(GameObject.FindGameObjectsWithTag("战斗区域3英雄")[i]);
                }
            }
        }
     }
    /// <summary>
    /// Dash with a timed 攻速 change, run across frames. The first call of a window sets 移速 to 15,
    /// fires the opening hit with multiplier a and divides 攻速 by b; 移速 drops to 2 once the target
    /// is within 2.5 units. After c seconds 攻速 is multiplied back by b and all window state resets
    /// in the same call. Each counted kill pushes the end back by d: with c = 6, d = 2 and one
    /// kill, the window closes after just over 8 seconds.
    /// </summary>
    private void 冲锋状态(float a, float b, float c, float d)
    {
        确定敌人类型和移动();
        if (!开关2)
        {
            攻击距离_英雄基本移动技能等.移速 = 15;
            Debug.Log("加速度");
            开关2 = true;
        }
       // Distance is measured to 选择攻击对象, which 确定敌人类型和移动 has just refreshed; while no opponent is
       // found, the speed stays at 15.
       if(选择攻击对象!=null&&!开关3&&Vector3.Distance(transform.position,选择攻击对象.transform.position)<2.5f)
       {
            攻击距离_英雄基本移动技能等.移速 = 2;
            Debug.Log("恢复速度");
            开关3 = true;
       }
       if(!攻击一次开关)
        {
            单体百分比伤害模板(a);
            攻击一次开关 = true;
            Debug.Log("三倍攻击");
        }
      if (!是否第一次加状态)
        { 
            // Dividing here and multiplying by the same b at window end returns 攻速 to its start
            // value, for example 1.0 / 4 = 0.25 and back to 1.0, as long as nothing else changes
            // it in between.
            攻击距离_英雄基本移动技能等.攻速 = 攻击距离_英雄基本移动技能等.攻速 / b;
                是否第一次加状态 = true;
                Debug.Log("第一次加状态");         
        }
      持续计时 += Time.deltaTime;
      每秒计时 += Time.deltaTime;
        // Requires 是否第一次加状态, so the revert only follows a change that was applied.
        if (!开关 && 是否第一次加状态 &&持续计时>c)
        {

                攻击距离_英雄基本移动技能等.攻速 = 攻击距离_英雄基本移动技能等.攻速*b;
                Debug.Log(每秒计时.ToString()+"第一次减状态");
                开关 = true;
            
        }
        
        if (!开关)
        {
            
            for(int i = 0; i < 击败对方.Count; i++)
            {

                // Compares the 选择攻击对象 of 英雄基本移动技能等, not this class's field, with each entry;
                // nulling the entry afterwards makes each kill count once.
                if (攻击距离_英雄基本移动技能等.选择攻击对象 == 击败对方[i]&&攻击距离_英雄基本移动技能等.选择攻击对象 != null)
                {     
                          持续计时 -= d;
                            x++;
                             弹幕实例 = Instantiate(弹幕);
                                 弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "第" + x.ToString() + "次加时"+d.ToString()+"秒";
                            Debug.Log(x.ToString()+"几次加时");
                            击败对方[i] = null;
                }

            }
            
        }
        // Same-call reset: the next call starts a fresh window with a new boost, hit and buff, and
        // 法力值 goes to 0.
        if (开关)
        {
            开关3 = false;
            开关2 = false;
            持续计时 = 0;
            攻击一次开关 = false;
            是否第一次加状态 = false;
            开关 = false;
            Debug.Log("开关恢复");
            x = 0;
            攻击距离_英雄基本移动技能等.法力值 = 0;
        }
    }
    /// <summary>
    /// Teleport with a timed 移速 multiplier. The first call that finds a target more than 0.5 units
    /// away warps 2 units ahead of or behind it along z, chosen by a coin flip. The warp flag is
    /// set only once a target is found, so later calls retry until one exists. 移速 is multiplied by
    /// b at once and divided by b after c seconds, and each counted kill adds d seconds, as in
    /// 冲锋状态.
    /// </summary>
    private void 瞬移状态(float a , float b, float c ,float d)
    {
        确定敌人类型和移动();
        if (!开关2)
        {
            
            if (选择攻击对象 != null&&transform!=null&&选择攻击对象.transform!=null)
            {
                if (Vector3.Distance(transform.position, 选择攻击对象.transform.position) > 0.5)
                {
                    Vector3 瞬移位置;
                    // Random.Range(0, 2) with ints returns 0 or 1, each half the time.
                    if (Random.Range(0, 2) == 0)
                    {
                        瞬移位置 = new Vector3(选择攻击对象.transform.position.x,
                        选择攻击对象.transform.position.y, 选择攻击对象.transform.position.z + 2);
                    }
                    else
                    {
                        瞬移位置 = new Vector3(选择攻击对象.transform.position.x,
                        选择攻击对象.transform.position.y, 选择攻击对象.transform.position.z - 2);
                    }
                    自动寻路.Warp(瞬移位置);
                }
                开关2 = true;
            }
        }
        else
        {
            // Once the jump is done, each later call warps the agent to the position the transform
            // already has.
            自动寻路.Warp(transform.position);
        }
        if(!攻击一次开关)
        {
            单体百分比伤害模板(a);
            攻击一次开关 = true;
            Debug.Log("三倍攻击");
        }
        if (!是否第一次加状态)
        { 
            // For example, b = 2 turns 移速 3 into 6, and the division at window end brings it back
            // to 3.
            攻击距离_英雄基本移动技能等.移速 = 攻击距离_英雄基本移动技能等.移速 * b;
                是否第一次加状态 = true;
                Debug.Log("第一次加状态");         
        }
        持续计时 += Time.deltaTime;
        每秒计时 += Time.deltaTime;
        if (!开关 && 是否第一次加状态 &&持续计时>c)
        {

                攻击距离_英雄基本移动技能等.移速 = 攻击距离_英雄基本移动技能等.移速 / b;
                Debug.Log(每秒计时.ToString()+"第一次减状态");
                开关 = true;
            
        }
        
        if (!开关)
        {
            
            for (int i = 0; i < 击败对方.Count; i++)
            {

                if (攻击距离_英雄基本移动技能等.选择攻击对象 == 击败对方[i]&&攻击距离_英雄基本移动技能等.选择攻击对象 != null)
                {
                            持续计时 -= d;
                            x++;
                            Debug.Log(x.ToString()+"几次加时");
                            弹幕实例 = Instantiate(弹幕);
                            弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "第" + x.ToString() + "次加时"+d.ToString()+"秒";
                            击败对方[i] = null;
                }

            }
        }
        if (开关)
        {
            开关3 = false;
            开关2 = false;
            持续计时 = 0;
            攻击一次开关 = false;
            是否第一次加状态 = false;
            开关 = false;
            Debug.Log("开关恢复");
            x = 0;
            攻击距离_英雄基本移动技能等.法力值 = 0;
        }
    }
    /// <summary>
    /// Teleport with a fixed 3-second 攻击力 buff. Unlike 瞬移状态, the warp flag is set even when no
    /// target is found, so only the first call of a window can warp. 攻击力 grows by the fraction b
    /// and is divided by 1 + b at window end: 100 with b = 0.3 becomes 130, then 100 again. Kills
    /// do not extend the window; each counted kill heals d × 生命值 in 生命值 mode, or sets 开关3 in 法力值
    /// mode.
    /// </summary>
    private void 瞬移刷新(float a, float b, string c,float d)
    {
        确定敌人类型和移动();
        if (!开关2)
        {
            if (选择攻击对象 != null)
            {
                if (Vector3.Distance(transform.position, 选择攻击对象.transform.position) > 0.5)
                    {
                        Vector3 瞬移位置;
                        if(Random.Range(0,2)==0)
                        {
                            瞬移位置=new Vector3(选择攻击对象.transform.position.x,
                             选择攻击对象.transform.position.y, 选择攻击对象.transform.position.z + 2);
                        }
                        else{
                             瞬移位置=new Vector3(选择攻击对象.transform.position.x,
                             选择攻击对象.transform.position.y, 选择攻击对象.transform.position.z - 2);
                        }
                        自动寻路.Warp(瞬移位置);
                    }
            }
            开关2 = true;
        }
        else
        {
            自动寻路.Warp(transform.position);
        }
        if(!攻击一次开关)
        {
            单体百分比伤害模板(a);
            攻击一次开关 = true;
            Debug.Log("三倍攻击");
        }
        if (!是否第一次加状态)
        { 
            攻击距离_英雄基本移动技能等.攻击力 += 攻击距离_英雄基本移动技能等.攻击力 * b;
                是否第一次加状态 = true;
                Debug.Log("第一次加状态");         
        }
        持续计时 += Time.deltaTime;
        // The window length is the literal 3 seconds; parameter c picks the reward mode, not a
        // duration.
        if (!开关 && 持续计时 >3)
        {
            开关 = true;
            Debug.Log("3s已过");
        }
        if (!开关)
        {

            for (int i = 0; i < 击败对方.Count; i++)
            {

                if (攻击距离_英雄基本移动技能等.选择攻击对象 == 击败对方[i]&&攻击距离_英雄基本移动技能等.选择攻击对象 != null)
                {
                     if (c == "生命值")
                            {
                                弹幕实例 = Instantiate(弹幕);
                                弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "刷新生命值：" + d.ToString();
                                攻击距离_英雄基本移动技能等.当前生命值 += 攻击距离_英雄基本移动技能等.生命值*d;
                            }
                            else if (c == "法力值")
                            {
                                开关3 = true;
                            }
                            Debug.Log("几次刷新");
                            击败对方[i] = null;
                }

            }
        }
        // At window end, 法力值 becomes d, with a message, when 开关3 is set, and 0 otherwise; HERO
        // (30) can end with 法力值 80 this way.
        if (开关)
        {
            if (开关3)
                            {
                                弹幕实例 = Instantiate(弹幕);
                                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "刷新法力值：" + d.ToString();
                                攻击距离_英雄基本移动技能等.法力值 = d;
                            }
                            else
                            {
                                攻击距离_英雄基本移动技能等.法力值 = 0;
                            }
            攻击距离_英雄基本移动技能等.攻击力 = 攻击距离_英雄基本移动技能等.攻击力 / (1 + b);
            开关3 = false;
            开关2 = false;
            持续计时 = 0;
            攻击一次开关 = false;
            是否第一次加状态 = false;
            开关 = false;
            Debug.Log("开关恢复");
        }
    }
    /// <summary>
    /// Dash counterpart of 瞬移刷新. It sets speed 15 behind 开关4, drops to 2 within 2.5 units behind
    /// 开关3, fires one opening hit, and applies the same fixed 3-second 攻击力 buff of fraction b, with
    /// kill rewards chosen by c.
    /// </summary>
    private void 冲锋刷新(float a ,float b , string c , float d)
    {
        确定敌人类型和移动();
         if (!开关4)
        {
            攻击距离_英雄基本移动技能等.移速 = 15;
            Debug.Log("加速度");
            开关4 = true;
        }
       if(选择攻击对象!=null&&!开关3&&Vector3.Distance(transform.position,选择攻击对象.transform.position)<2.5f)
       {
            攻击距离_英雄基本移动技能等.移速 = 2;
            Debug.Log("恢复速度");
            开关3 = true;
       }
       if(!攻击一次开关)
        {
            单体百分比伤害模板(a);
            攻击一次开关 = true;
            Debug.Log("三倍攻击");
        }
      if (!是否第一次加状态)
        { 
            攻击距离_英雄基本移动技能等.攻击力 += 攻击距离_英雄基本移动技能等.攻击力 * b;
                是否第一次加状态 = true;
                Debug.Log("第一次加状态");         
        }
      持续计时 += Time.deltaTime;
      if (!开关 && 持续计时 > 3)
        {
            开关 = true;
            Debug.Log("3s已过");
        }
      if (!开关)
        {

            for(int i = 0; i < 击败对方.Count; i++)
            {

                if (攻击距离_英雄基本移动技能等.选择攻击对象 == 击败对方[i] && 攻击距离_英雄基本移动技能等.选择攻击对象 != null)
                {
                            if (c == "生命值")
                            {
                                弹幕实例 = Instantiate(弹幕);
                                弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "刷新生命值：" + d.ToString();
                                攻击距离_英雄基本移动技能等.当前生命值 += 攻击距离_英雄基本移动技能等.生命值*d;
                            }
                            else if (c == "法力值")
                            {
                                开关3 = true;
                            }
                            Debug.Log("几次刷新");
                            击败对方[i] = null;
                }

            }
            
        }
        if (开关)
        {
            if (开关3)
                            {
                                弹幕实例 = Instantiate(弹幕);
                                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "刷新法力值：" + d.ToString();
                                攻击距离_英雄基本移动技能等.法力值 = d;
                            }
                            else
                            {
                                攻击距离_英雄基本移动技能等.法力值 = 0;
                            }
            // Dividing by 1 + b undoes the growth applied at window start, for example 120 / 1.2 =
            // 100 with b = 0.2.
            攻击距离_英雄基本移动技能等.攻击力 = 攻击距离_英雄基本移动技能等.攻击力 / (1 + b);
            开关4 = false;
            开关3 = false;
            开关2 = false;
            持续计时 = 0;
            攻击一次开关 = false;
            是否第一次加状态 = false;
            开关 = false;
            Debug.Log("开关恢复");
        }
    }
    /// <summary>
    /// Sets 选择攻击对象 to an active hero of the opposite side in the same area, or to null when none
    /// exists; a tag outside the six known ones keeps the previous value.
    /// </summary>
    public void 确定敌人类型和移动()
    {
            if (this.gameObject.tag == "战斗区域1英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域1英雄");
            }
            else if (this.gameObject.tag == "战斗区域2英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域2英雄");
            }
            else if (this.gameObject.tag == "战斗区域3英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("敌方战斗区域3英雄");
            }
            else if (this.gameObject.tag == "敌方战斗区域1英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域1英雄");
            }
            else if (this.gameObject.tag == "敌方战斗区域2英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域2英雄");
            }
            else if (this.gameObject.tag == "敌方战斗区域3英雄")
            {
                选择攻击对象 = GameObject.FindGameObjectWithTag("战斗区域3英雄");
            }
         }
    /// <summary>
    /// Heals every non-null hero in its side's list by a × this hero's own 生命值, not the target's: a
    /// = 0.32 with 生命值 500 gives +160 each. The list is 友方英雄列表 for the 战斗区域 tags and 敌方英雄列表 for the
    /// 敌方 tags. Assignment shares that list rather than copying it. With an empty list nothing
    /// happens and 法力值 is left as is.
    /// </summary>
    private void 群体治疗(float a)
    {    List<GameObject> 群体治疗目标=new List<GameObject>();
        if(this.gameObject.tag == "战斗区域1英雄"||this.gameObject.tag=="战斗区域2英雄"||this.gameObject.tag=="战斗区域3英雄")
        {
            群体治疗目标 = 攻击距离_英雄基本移动技能等.友方英雄列表;
        }
        else if(this.gameObject.tag == "敌方战斗区域1英雄"||this.gameObject.tag=="敌方战斗区域2英雄"||this.gameObject.tag=="敌方战斗区域3英雄")
        {
            群体治疗目标 = 攻击距离_英雄基本移动技能等.敌方英雄列表;
        }
        if (群体治疗目标.Count > 0)
        {
             for (int i = 0; i < 群体治疗目标.Count; i++)
            {
                if (群体治疗目标[i] != null)
                {

                    群体治疗目标[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                    x++;
                    Debug.Log(x.ToString() + "治疗人数");
                }
            }
            // The message shows x, the number of heroes healed, before x is reset.
            弹幕实例 = Instantiate(弹幕);
            弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗友方,治疗英雄数量:" + x.ToString();
            x = 0;
            攻击距离_英雄基本移动技能等.法力值 = 0;
        }

    }
    /// <summary>
    /// Instant heal of one hero by a × this hero's 生命值. A one-entry list heals slot 0 and names it
    /// in the message. Longer lists heal the first non-null entry from slot 1 and stop. While x is
    /// still 0, each null slot passed on the way heals slot 0, so [A, null, B] heals A once and
    /// then B. An empty list does nothing.
    /// </summary>
    private void 单体治疗(float a)
    {
        List<GameObject> 治疗目标 = new List<GameObject>();
        if(this.gameObject.tag == "战斗区域1英雄" || this.gameObject.tag == "战斗区域2英雄"|| this.gameObject.tag =="战斗区域3英雄")
        {
            治疗目标 = 攻击距离_英雄基本移动技能等.友方英雄列表;
        }
        else if (this.gameObject.tag == "敌方战斗区域1英雄" || this.gameObject.tag == "敌方战斗区域2英雄" || this.gameObject.tag == "敌方战斗区域3英雄")
        {
            治疗目标 = 攻击距离_英雄基本移动技能等.敌方英雄列表;
        }
        
        if (治疗目标.Count == 1)
        {
                        
                        治疗目标[0].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                        弹幕实例 = Instantiate(弹幕);
                        弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                        弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗友方,治疗英雄:" + 治疗目标[0].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().名字;
                        攻击距离_英雄基本移动技能等.法力值 = 0;
            return;
            
        }
        else if (治疗目标.Count > 1)
        {

                   for (int i = 1; i < 治疗目标.Count; i++)
                    { 
                        if ( 治疗目标[i]!=  null)
                        {                           
                                治疗目标[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                                x++;
                                Debug.Log("治疗一个目标");
                                攻击距离_英雄基本移动技能等.法力值 = 0;
                                break;
                        }
                        else if ( 治疗目标[i] == null && x == 0)
                        {
                                治疗目标[0].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                                攻击距离_英雄基本移动技能等.法力值 = 0;
                            Debug.Log("治疗自己");
                        }
                    }
                    x = 0;
                    弹幕实例 = Instantiate(弹幕);
                 弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                    弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗单个友方英雄";
        }
    }

    /// <summary>
    /// Heal over time for the whole side. Each time 每秒计时 reaches 1, it heals every non-null entry
    /// by a × this hero's 生命值, and x counts each heal, so 3 heroes over 4 ticks give 12. The close
    /// check is an else branch, so it runs only on calls without a tick. Once 持续计时 passes b + 0.1,
    /// it shows x, resets the flags, 持续计时 and x, and sets 法力值 to 0.
    /// </summary>
    private void 群体持续治疗(float a, float b)
    {
        List<GameObject> 群体治疗目标=new List<GameObject>();
        if(this.gameObject.tag=="战斗区域1英雄"||this.gameObject.tag=="战斗区域2英雄"||this.gameObject.tag=="战斗区域3英雄")
        {
            群体治疗目标=攻击距离_英雄基本移动技能等.友方英雄列表;
        }
        else if(this.gameObject.tag=="敌方战斗区域1英雄"||this.gameObject.tag=="敌方战斗区域2英雄"||this.gameObject.tag=="敌方战斗区域3英雄")
        {
            群体治疗目标 = 攻击距离_英雄基本移动技能等.敌方英雄列表;
        }
        if (群体治疗目标.Count > 0)
        { 
            持续计时 += Time.deltaTime;
            每秒计时 += Time.deltaTime;
            // Ticks only while 是否治疗 is false; 单体持续治疗 is the method that sets it true.
            if (每秒计时>= 1&&!是否治疗)
            {
                 for (int i = 0; i < 群体治疗目标.Count; i++)
                    {
                        if (群体治疗目标[i] != null)
                        {
                        
                            x++;                
                            群体治疗目标[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                            Debug.Log(x.ToString() + "治疗人数");
                        }
                    }
                每秒计时 = 0;
                
            }
            else if(持续计时 > b+0.1f)
            {
                    弹幕实例 = Instantiate(弹幕);
                    弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                    弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗友方,治疗英雄次数:" + x.ToString();                                   
                    开关2 = false;
                    开关 = false;
                    是否治疗 = false;
                    持续计时 = 0;
                    x = 0;
                攻击距离_英雄基本移动技能等.法力值 = 0;
            }  
        }
    }
    /// <summary>
    /// Heal over time on one hero, at most once per second: every heal resets 每秒计时, so later
    /// entries in the same loop fail the &gt; 1 test. With two or more entries it heals the first
    /// non-null one from slot 1, or slot 0 when a null slot comes first and nothing has been healed
    /// yet; a single entry heals slot 0. With b = 5, a = 0.1 and 生命值 800, that is about five heals
    /// of 80.
    /// </summary>
    private void 单体持续治疗(float a, float b)
    {
         if (this.gameObject.tag == "战斗区域1英雄" || this.gameObject.tag == "战斗区域2英雄" || this.gameObject.tag == "战斗区域3英雄")
        {
            治疗目标 = 攻击距离_英雄基本移动技能等.友方英雄列表;
        }
        else if (this.gameObject.tag == "敌方战斗区域1英雄" || this.gameObject.tag == "敌方战斗区域2英雄" || this.gameObject.tag == "敌方战斗区域3英雄")
        {
            治疗目标 = 攻击距离_英雄基本移动技能等.敌方英雄列表;
        }
        // Timers advance even with an empty list, so the window still closes and 法力值 is still
        // reset.
        持续计时 += Time.deltaTime;
        每秒计时 += Time.deltaTime;
        if (治疗目标.Count > 1)
        {

                    for (int i = 1; i < 治疗目标.Count; i++)
                    {
                        if (治疗目标[i] != null && 每秒计时 > 1)
                        {
                            治疗目标[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                            x++;
                            Debug.Log(x.ToString() + "加血次数");
                           每秒计时 = 0;
                            // 开关 limits the message to the first heal of the window, and 开关2
                            // limits naming the target to that first message.
                            if(!开关 )
                            {
                                 弹幕实例 = Instantiate(弹幕);
                                if(!开关2)
                                {
                                    弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                    弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗友方,治疗英雄:" + 治疗目标[i].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().名字;
                                     开关2 = true;
                                }
                                 开关 = true;
                            }
                        }
                        else if ( 治疗目标[i] == null && x == 0&& 每秒计时 > 1)
                        {
                            治疗目标[0].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                            x++;
                            Debug.Log(x.ToString() + "加血次数");
                            每秒计时 = 0;
                        
                            if (!开关)
                            {
                                 弹幕实例 = Instantiate(弹幕);
                                弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗自己";
                                开关 = true;
                            }
                        }
                     
                    }
                   
                }
        else if (治疗目标.Count == 1)
        {
            if (每秒计时 > 1)
            {
                if (治疗目标[0] != null)
                {     
                     治疗目标[0].transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().当前生命值 += a * 攻击距离_英雄基本移动技能等.生命值;
                    x++;
                    Debug.Log(x.ToString() + "加血次数");
                   每秒计时 = 0;
                     if (!开关)
                     {
                        弹幕实例 = Instantiate(弹幕);
                     弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                        弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "治疗自己";
                        开关 = true;
                     }
                }
            }
        }
        // The extra 0.1 seconds lets the tick that falls at b seconds land before the window
        // resets.
        if (持续计时 > b + 0.1f)
        {
                                
                     开关2 = false;
                    开关 = false;
                    是否治疗 = true;
                    持续计时 = 0;
                    x = 0;
                攻击距离_英雄基本移动技能等.法力值 = 0;
            
        }

    }
    /// <summary>
    /// Thin wrappers mapping sprite entries to a module and amount: HERO21 and HERO12 add 3 招募值 on
    /// death, HERO31 and HERO2 add 1.5 at once, HERO103 and HERO41 draw now, and HERO72 and HERO10
    /// draw on death.
    /// </summary>
    private void HERO21()
    {
       死亡加招募值技能模块(3);
    }
    private void HERO12()
    {
       死亡加招募值技能模块(3);
    }
    private void HERO31()
    {
        加招募值技能模块(1.5f);
    }
    private void HERO2()
    {
        加招募值技能模块(1.5f);
    }
    private void HERO103()
    {
        抽牌技能模块(3);
    }
    private void HERO72()
    {
        死亡抽牌技能模块(3);
    }
    private void HERO41()
    {
        抽牌技能模块(1.5f);
    }
    private void HERO10()
    {
        死亡抽牌技能模块(1);
    }
    /// <summary>
    /// For the 战斗区域 side, draws once per loop pass. The float bound means a = 1.5 runs passes 0 and
    /// 1, giving two draws, and a = 3 gives three. Each draw calls Fight.抽卡 in scene NEW_FN or
    /// Fight2.强制抽卡 in scene 回合+即时, with 战斗时间 at 999 for the call. For any other tag it moves one
    /// random card from Canvas/手牌 to Canvas/卡牌坟场.
    /// </summary>
    private void 抽牌技能模块(float a)//抽牌的数量
    {
        if(this.gameObject.tag == "战斗区域1英雄"||gameObject.tag == "战斗区域2英雄"||gameObject.tag == "战斗区域3英雄")
        {
            for(int i = 0; i < a; i++)
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    if(currentScene.name == "NEW_FN")
                    {
                        // Saving and restoring keeps the 999 override to the length of the draw
                        // call.
                        float 战斗时间原来数值=Camera_Fight.战斗时间;
                        Camera_Fight.战斗时间 = 999;
                        Camera_Fight.抽卡();
                        Camera_Fight.战斗时间 = 战斗时间原来数值;
                        攻击距离_英雄基本移动技能等.法力值=0;
                    }
                    if(currentScene.name == "回合+即时")
                    {
                        float 战斗时间原来数值 = Camera_Fight2.战斗时间;
                        Camera_Fight2.战斗时间 = 999;
                        Camera_Fight2.强制抽卡();
                        Camera_Fight2.战斗时间 = 战斗时间原来数值;
                        攻击距离_英雄基本移动技能等.法力值=0;
                    }
                }
            弹幕实例 = Instantiate(弹幕);
            弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "己方抽卡";
            return;
                
        }
        else
        {
            
            
            int 被弃置的卡牌编号=-1;
            int 抽到的卡牌数 = GameObject.Find("Canvas").transform.Find("手牌").childCount;
            if (抽到的卡牌数>0)
            {
                // Int Random.Range excludes the maximum, so the index runs from 0 to count − 1;
                // with 4 cards it is 0, 1, 2 or 3.
                被弃置的卡牌编号 = Random.Range(0, 抽到的卡牌数);
            }
            else
            {
                攻击距离_英雄基本移动技能等.法力值=0;
            }
            // An empty hand leaves the index at −1, so no card moves and no message appears.
            if(被弃置的卡牌编号>=0)
            {
                // SetParent moves the card object under 卡牌坟场, which removes it from 手牌's children.
                GameObject.Find("Canvas").transform.Find("手牌").transform.GetChild(被弃置的卡牌编号).SetParent(GameObject.Find("Canvas").transform.Find("卡牌坟场"));
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "敌方技能己方减卡";
            }
            攻击距离_英雄基本移动技能等.法力值 = 0;
        }
    }
    /// <summary>
    /// Same draws and discards as 抽牌技能模块, but only while this hero's 当前生命值 is 0 or less.
    /// </summary>
    private void 死亡抽牌技能模块(int a)
    {
        if(this.gameObject.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值<=0)
        {
            if(this.gameObject.tag == "战斗区域1英雄"||gameObject.tag == "战斗区域2英雄"||gameObject.tag == "战斗区域3英雄")
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if(currentScene.name == "NEW_FN")
                {
                     // The int count gives exactly a draws here: HERO10 draws 1 and HERO72 draws
                     // 3.
                     for(int i = 0; i < a; i++)
                    {                        
                        float 战斗时间原来数值=Camera_Fight.战斗时间;
                        Camera_Fight.战斗时间 = 999;
                        Camera_Fight.抽卡();
                        Camera_Fight.战斗时间 = 战斗时间原来数值;
                        攻击距离_英雄基本移动技能等.法力值=0;
                    }
                   
                }
                if(currentScene.name == "回合+即时")
                {
                     for(int i = 0; i < a; i++)
                    {
                        float 战斗时间原来数值 = Camera_Fight2.战斗时间;
                        Camera_Fight2.战斗时间 = 999;
                        Camera_Fight2.强制抽卡();
                        Camera_Fight2.战斗时间 = 战斗时间原来数值;
                        攻击距离_英雄基本移动技能等.法力值=0;
                    }
                    
                }
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "己方抽卡";
                return;
                    
            }
            else
            {
                
                int 被弃置的卡牌编号=-1;
                int 抽到的卡牌数 = GameObject.Find("Canvas").transform.Find("手牌").childCount;
                if (抽到的卡牌数>0)
                {
                    被弃置的卡牌编号 = Random.Range(0, 抽到的卡牌数);
                }
                else
                {
                    攻击距离_英雄基本移动技能等.法力值=0;
                }
                if(被弃置的卡牌编号>=0)
                {
                    GameObject.Find("Canvas").transform.Find("手牌").transform.GetChild(被弃置的卡牌编号).SetParent(GameObject.Find("Canvas").transform.Find("卡牌坟场"));
                    弹幕实例 = Instantiate(弹幕);
                    弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                    弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "敌方技能己方减卡";
                }
                攻击距离_英雄基本移动技能等.法力值 = 0;
            }
        }
    }
    /// <summary>
    /// When this hero's 当前生命值 is 0 or less, adds a to 招募值 on the scene's Fight or Fight2 for the
    /// 战斗区域 side, or subtracts it for any other tag. The message shows a, for example 3.
    /// </summary>
    private void 死亡加招募值技能模块(float a)
    {
        if(this.gameObject.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值<=0)
        {
             if(this.gameObject.tag == "战斗区域1英雄"||gameObject.tag == "战斗区域2英雄"||gameObject.tag == "战斗区域3英雄")
            {
                // If neither scene name matches, 招募值 is unchanged, but the message still appears
                // and 法力值 is still reset.
                Scene currentScene = SceneManager.GetActiveScene();
                if(currentScene.name == "NEW_FN")
                {
                    Camera_Fight.招募值 += a ;
                }
                if(currentScene.name == "回合+即时")
                {
                    Camera_Fight2.招募值 += a ;
                }
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "己方加招募值:"+a.ToString();
                攻击距离_英雄基本移动技能等.法力值 =0;
                return;
                    
            }
            else
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if(currentScene.name == "NEW_FN")
                {
                    Camera_Fight.招募值 -= a;
                }
                if(currentScene.name == "回合+即时")
                {
                    Camera_Fight2.招募值 -= a;
                }
                Debug.Log("   减招募成功");
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "敌方技能己方减招募值:"+a.ToString();
                攻击距离_英雄基本移动技能等.法力值 = 0;
            }
        }
    }
    /// <summary>
    /// Same 招募值 change as the death version without the health check: +1.5 for the 战斗区域 side and
    /// −1.5 otherwise, for HERO31 and HERO2.
    /// </summary>
    private void 加招募值技能模块(float a)
    {
        if(this.gameObject.tag == "战斗区域1英雄"||gameObject.tag == "战斗区域2英雄"||gameObject.tag == "战斗区域3英雄")
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if(currentScene.name == "NEW_FN")
                {
                    Camera_Fight.招募值 +=a;
                }
                if(currentScene.name == "回合+即时")
                {
                    Camera_Fight2.招募值 +=a;
                }
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "己方加招募值:"+a.ToString();
                攻击距离_英雄基本移动技能等.法力值 =0;
                return;
                    
            }
            else
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if(currentScene.name == "NEW_FN")
                {
                    Camera_Fight.招募值 -=  a;
                }
                if(currentScene.name == "回合+即时")
                {
                    Camera_Fight2.招募值 -=  a;
                }
                弹幕实例 = Instantiate(弹幕);
                弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
                弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "敌方技能己方减招募值:"+a.ToString();
                攻击距离_英雄基本移动技能等.法力值 = 0;
            }
    }
   
    /// <summary>
    /// Marked single-target hit: stores a in 单体伤害, spawns 攻击特效 as a child of this hero tagged 单体伤害,
    /// and shows a as a percentage, so 2.5 appears as 250%.
    /// </summary>
    private void 单体百分比伤害(float a)
    {
        弹幕实例 = Instantiate(弹幕);
        弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
        弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "造成单体伤害:" + (a*100).ToString()+"%";
        单体伤害 = a;
        // Spawned at this hero's position with the prefab's own rotation, then parented so it
        // follows the hero.
        GameObject _攻击特效= Instantiate(攻击特效, transform.position, 攻击特效.transform.rotation);
        _攻击特效.transform.SetParent(transform);
        _攻击特效.tag = "单体伤害";
        攻击距离_英雄基本移动技能等.法力值 = 0;
    }
    /// <summary>
    /// Same marker without a message or 法力值 reset, for the dash and teleport skills, which reset
    /// 法力值 when their window closes.
    /// </summary>
    private void 单体百分比伤害模板(float a)
    {
        单体伤害 = a;
        GameObject _攻击特效= Instantiate(攻击特效, transform.position, 攻击特效.transform.rotation);
        _攻击特效.transform.SetParent(transform);
        _攻击特效.tag = "单体伤害";
    }
    /// <summary>
    /// Fires only at or below half health: with 生命值 1000, 当前生命值 must be 500 or less. Above that
    /// nothing happens, and 法力值 is untouched.
    /// </summary>
    private void 受伤单体百分比伤害(float a)
    {
        if(this.gameObject.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 <= 0.5f * this.gameObject.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命值 )
        { 
            弹幕实例 = Instantiate(弹幕);
            弹幕实例.name =this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
            弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "造成单体伤害:" + (a*100).ToString()+"%";
            受伤伤害 = a;
            GameObject _攻击特效= Instantiate(攻击特效, transform.position, 攻击特效.transform.rotation);
            _攻击特效.transform.SetParent(transform);
            _攻击特效.tag = "受伤单体伤害";
            攻击距离_英雄基本移动技能等.法力值 = 0;
        }
    }
    
    /// <summary>
    /// Clones this whole GameObject a times at the same position and rotation, so each clone
    /// carries its own 技能 and 攻击距离 child. It then scales the clone's stats by b: 生命值, 攻击力 and 护甲 ×
    /// b, 攻速 ÷ b, 移速 from this hero's 移动速度, the same 攻击范围, and 法力值 0. With b = 0.3, 生命值 1000 and 攻速
    /// 1.0 become 300 and about 3.33.
    /// </summary>
    private void 召唤分身(int a,float b)
    {
        for(int i = 0; i < a; i++)
        {
            GameObject _分身=Instantiate(this.gameObject,transform.position,this.transform.rotation);
            // Copying the tag puts the clone on this hero's side and in its area for every
            // tag-based lookup.
            _分身.tag = this.tag;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().第一次生命值赋值 = false;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().生命值 = 攻击距离_英雄基本移动技能等.生命值 * b;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().攻击力 = 攻击距离_英雄基本移动技能等.攻击力 * b;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().移速 = 攻击距离_英雄基本移动技能等.移动速度;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().攻击范围 = 攻击距离_英雄基本移动技能等.攻击范围;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().攻速 = 攻击距离_英雄基本移动技能等.攻速 / b;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().护甲 = 攻击距离_英雄基本移动技能等.护甲 * b;
            _分身.transform.Find("攻击距离").gameObject.GetComponent<英雄基本移动技能等>().法力值 = 0;

        }
        弹幕实例 = Instantiate(弹幕);
        弹幕实例.name = this.gameObject.GetComponent<SpriteRenderer>().sprite.name;
        弹幕实例.GetComponent<图文弹幕>().弹幕内容 = "召唤分身数:" + a.ToString()+"个";
            攻击距离_英雄基本移动技能等.法力值 = 0;
    }
    void OnDestroy()
    {

    }
}
