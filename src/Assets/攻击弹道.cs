/*
 * Drives a projectile that sits under its shooter, a tower or a hero, and reads everything about
 * that shooter from this.transform.parent. Start checks the parent's tag, caches the parent's 攻击距离
 * stats component and takes a reference to a shared target list. Update fixes the shooter's chosen
 * target once, moves toward it, and destroys the projectile after 6 seconds or when that list says
 * the chase is over. OnTriggerEnter deals damage and mana when the projectile touches the target.
 * Tower shots and hero-versus-hero shots use armor mitigation and a dodge roll, while hero shots
 * at towers deal flat damage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class 攻击弹道 : MonoBehaviour
{
    /// <summary>
    /// Travel speed in units per second. Start fixes it at 5, and MoveTowards scales it by
    /// Time.deltaTime, so at 60 fps each step is about 0.083 units.
    /// </summary>
    private float Speed;
    /// <summary>
    /// For friendly heroes, Start replaces this with the parent's 技能.击败对方 list itself rather than a
    /// copy. Because List is a reference type, entries added there later are seen here.
    /// </summary>
    public List<GameObject> 友方击败对象列表 = new List<GameObject>();
    public List<GameObject> 敌方击败对象列表 = new List<GameObject>();
    /// <summary>
    /// For 塔1–塔3 parents, Start points this at the tower stats' 友方攻击对象列表. Update destroys the
    /// projectile as soon as the latched target is no longer in it.
    /// </summary>
    public List<GameObject> 友方塔攻击对象列表 = new List<GameObject>();
    /// <summary>
    /// Enemy-tower counterpart of 友方塔攻击对象列表, taken from 敌方攻击对象列表 for 敌塔1–敌塔3 parents.
    /// </summary>
    public List<GameObject> 敌方塔攻击对象列表 = new List<GameObject>();
    /// <summary>
    /// Set in Start only when the parent carries one of the six tower tags. It stays null for hero
    /// parents.
    /// </summary>
    private 塔基本移动技能等 parent_攻击距离_塔基本移动技能等;
    /// <summary>
    /// Set in Start only for hero-tagged parents. OnTriggerEnter's hero branches read attack, mana
    /// and life steal from it.
    /// </summary>
    private 英雄基本移动技能等 parent_攻击距离_英雄基本移动技能等;
    /// <summary>
    /// Latch. Once any target is copied from the parent, later frames stop reading the parent's
    /// selection. The projectile then keeps chasing the target it was fired at even if the shooter
    /// switches targets.
    /// </summary>
    private bool 开关;
    /// <summary>
    /// Seconds since spawn, accumulated in Update. Once it passes 6, the projectile destroys
    /// itself.
    /// </summary>
    private float 弹道时间;
    private GameObject 塔选择攻击对象;
    private GameObject 英雄选择攻击对象;
    /// <summary>
    /// Filled only when the parent had no hero target on the frame the latch closed. If both the
    /// hero and tower selections are set on that frame, only the hero target is taken, because the
    /// latch closes first.
    /// </summary>
    private GameObject 英雄选择攻击塔对象;

    // Use this for initialization
    void Start()
    {
        if (this.transform.parent != null)
        {
            if (this.transform.parent.CompareTag("塔1") || this.transform.parent.CompareTag("塔2") ||
                this.transform.parent.CompareTag("塔3") || this.transform.parent.CompareTag("敌塔1") ||
                this.transform.parent.CompareTag("敌塔2") || this.transform.parent.CompareTag("敌塔3"))
            {
                // Tower parents are expected to have a child named 攻击距离 carrying 塔基本移动技能等. Find
                // returns null when no such child exists.
                parent_攻击距离_塔基本移动技能等 = this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>();
            }

        }

        if (this.transform.parent != null)
        {
            if (this.transform.parent.tag == "战斗区域1英雄" ||
                this.transform.parent.tag == "战斗区域2英雄" ||
                this.transform.parent.tag == "战斗区域3英雄" ||
                this.transform.parent.tag == "敌方战斗区域1英雄" ||
                this.transform.parent.tag == "敌方战斗区域2英雄" ||
                this.transform.parent.tag == "敌方战斗区域3英雄")
            {
                parent_攻击距离_英雄基本移动技能等 = this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>();
            }

        }


        Speed = 5;

        // These list assignments read parent.tag without the null guard used above, so Start needs
        // the projectile to be parented already.
        if (this.transform.parent.tag == "战斗区域1英雄" || this.transform.parent.tag == "战斗区域2英雄" || this.transform.parent.tag == "战斗区域3英雄")
        {
            友方击败对象列表 = this.transform.parent.GetComponent<技能>().击败对方;
        }

        if (this.transform.parent.tag == "敌方战斗区域1英雄" || this.transform.parent.tag == "敌方战斗区域2英雄" || this.transform.parent.tag == "敌方战斗区域3英雄")
        {
            敌方击败对象列表 = this.transform.parent.GetComponent<技能>().击败对方;
        }

        if (this.transform.parent.CompareTag("塔1") || this.transform.parent.CompareTag("塔2") || this.transform.parent.CompareTag("塔3"))
        {
            友方塔攻击对象列表 = parent_攻击距离_塔基本移动技能等.友方攻击对象列表;
        }

        if (this.transform.parent.CompareTag("敌塔1") || this.transform.parent.CompareTag("敌塔2") || this.transform.parent.CompareTag("敌塔3"))
        {
            敌方塔攻击对象列表 = parent_攻击距离_塔基本移动技能等.敌方攻击对象列表;
        }
    }

    // Update is called once per frame

    void Update()
    {
        // Lifetime check runs before any movement. Destroy takes effect at the end of the frame,
        // so the rest of this Update still runs once.
        弹道时间 += Time.deltaTime;
        if (弹道时间 > 6)
        {
            Destroy(this.gameObject);
        }




        // Copies the shooter's current target into this projectile's own field, only while 开关 is
        // still false.
        if (this.transform.parent != null)
        {
            if (this.transform.parent.tag == "塔1" ||
                this.transform.parent.tag == "塔2" ||
                this.transform.parent.tag == "塔3" ||
                this.transform.parent.tag == "敌塔1" ||
                this.transform.parent.tag == "敌塔2" ||
                this.transform.parent.tag == "敌塔3")
            {
                // If the tower has not picked a target yet, the latch stays open and the check
                // repeats next frame.
                if (parent_攻击距离_塔基本移动技能等 != null && parent_攻击距离_塔基本移动技能等.选择攻击对象 != null && 开关 == false)
                {
                    塔选择攻击对象 = parent_攻击距离_塔基本移动技能等.选择攻击对象;
                    开关 = true;
                }
            }
        }



        if (this.transform.parent != null)
        {
            if (this.transform.parent.tag == "战斗区域1英雄" ||
                this.transform.parent.tag == "战斗区域2英雄" ||
                this.transform.parent.tag == "战斗区域3英雄" ||
                this.transform.parent.tag == "敌方战斗区域1英雄" ||
                this.transform.parent.tag == "敌方战斗区域2英雄" ||
                this.transform.parent.tag == "敌方战斗区域3英雄")
            {
                if (parent_攻击距离_英雄基本移动技能等 != null && parent_攻击距离_英雄基本移动技能等.选择攻击对象 != null && 开关 == false)
                {
                    英雄选择攻击对象 = parent_攻击距离_英雄基本移动技能等.选择攻击对象;
                    开关 = true;
                }

                if (parent_攻击距离_英雄基本移动技能等 != null && parent_攻击距离_英雄基本移动技能等.选择攻击塔对象 != null && 开关 == false)
                {
                    英雄选择攻击塔对象 = parent_攻击距离_英雄基本移动技能等.选择攻击塔对象;
                    Debug.Log(英雄选择攻击塔对象 + "   9999");

                    开关 = true;
                }
            }
        }


        // Movement and expiry depend on the shooter's side. Towers keep the shot alive while the
        // target stays in their attack list. Heroes keep it alive until the target appears in
        // their 击败对方 list.
        if (this.transform.parent.tag == "塔1" || this.transform.parent.tag == "塔2" || this.transform.parent.tag == "塔3")
        {

            if (塔选择攻击对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 塔选择攻击对象.transform.position, Speed * Time.deltaTime);
            }
            // If no target was latched, this becomes Contains(null), which is false unless the
            // list holds a null entry. A tower shot fired before its tower has a target is
            // therefore removed on its first frame.
            if (!友方塔攻击对象列表.Contains(塔选择攻击对象))
            {
                Destroy(this.gameObject);
            }

        }

        else if (this.transform.parent.tag == "敌塔1" || this.transform.parent.tag == "敌塔2" || this.transform.parent.tag == "敌塔3")
        {

            if (塔选择攻击对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 塔选择攻击对象.transform.position, Speed * Time.deltaTime);
            }
            if (!敌方塔攻击对象列表.Contains(塔选择攻击对象))
            {
                Destroy(this.gameObject);
            }

        }

        if (this.transform.parent.tag == "战斗区域1英雄" || this.transform.parent.tag == "战斗区域2英雄" || this.transform.parent.tag == "战斗区域3英雄")
        {

            if (英雄选择攻击对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 英雄选择攻击对象.transform.position, Speed * Time.deltaTime);
            }
            // This test is the reverse of the tower branches: the projectile dies once the target
            // is added to the shooter's 击败对方 list.
            if (友方击败对象列表.Contains(英雄选择攻击对象))
            {
                Destroy(this.gameObject);
            }

        }

        if (this.transform.parent.tag == "敌方战斗区域1英雄" || this.transform.parent.tag == "敌方战斗区域2英雄" || this.transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (英雄选择攻击对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 英雄选择攻击对象.transform.position, Speed * Time.deltaTime);
            }
            if (敌方击败对象列表.Contains(英雄选择攻击对象))
            {
                Destroy(this.gameObject);
            }

        }

        // These blocks repeat the hero checks for the tower target. Both a hero-target block and a
        // tower-target block run every frame, but only the latched field is non-null, so the
        // projectile moves once per frame.
        if (this.transform.parent.tag == "战斗区域1英雄" || this.transform.parent.tag == "战斗区域2英雄" || this.transform.parent.tag == "战斗区域3英雄")
        {

            if (英雄选择攻击塔对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 英雄选择攻击塔对象.transform.position, Speed * Time.deltaTime);
            }
            if (友方击败对象列表.Contains(英雄选择攻击塔对象))
            {
                Destroy(this.gameObject);
            }

        }

        if (this.transform.parent.tag == "敌方战斗区域1英雄" || this.transform.parent.tag == "敌方战斗区域2英雄" || this.transform.parent.tag == "敌方战斗区域3英雄")
        {
            if (英雄选择攻击塔对象 != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, 英雄选择攻击塔对象.transform.position, Speed * Time.deltaTime);
            }
            if (敌方击败对象列表.Contains(英雄选择攻击塔对象))
            {
                Destroy(this.gameObject);
            }

        }








    }

    /// <summary>
    /// Hits are matched by GameObject name. Any collider with the same name as the target counts,
    /// and a collider with another name is ignored, so the projectile keeps flying.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (this.transform.parent.tag == "塔1" || this.transform.parent.tag == "塔2" || this.transform.parent.tag == "塔3")
        {
            // Compares against the tower's current selection, not the latched 塔选择攻击对象. If the
            // tower has no selection at contact time, the projectile is destroyed without dealing
            // damage.
            if(other!=null && this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().选择攻击对象 != null)
            {
                if (other.name == this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().选择攻击对象.name)
                {
                    float 移速 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速;
                    float 护甲 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲;

                    // Dodge roll: Range(1, 101) returns an integer from 1 to 100. The hit is
                    // dodged when the roll is below 移速 × 10, so 移速 3 gives threshold 30, and rolls
                    // 1–29 dodge, a 29% chance.
                    int 闪避概率 = UnityEngine.Random.Range(1, 101);

                    bool 闪避开关 = false;
                    if (闪避概率 < 移速 * 10)
                    {
                        闪避开关 = true;
                    }
                    if (闪避开关 == false)
                    {
                        // Armor mitigation: 护甲 is a float, so the division is fractional. For
                        // example, 护甲 25 gives 100/125 = 0.8, and 攻击力 50 deals 40. The struck hero
                        // also gains 10 mana, and only when the hit is not dodged.
                        other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().攻击力;
                        other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().法力值 += 10;
                    }
                    // Destroyed on a dodge too, so a dodged shot is used up.
                    Destroy(this.gameObject);
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
            
        }

        else if (this.transform.parent.tag == "敌塔1" || this.transform.parent.tag == "敌塔2" || this.transform.parent.tag == "敌塔3")
        {
            // Mirror of the friendly-tower branch for 敌塔 shooters, with the same name match, dodge
            // roll and mitigation.
            if(other!=null && this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().选择攻击对象 != null)
            {
                if (other.name == this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().选择攻击对象.name)
                {
                    float 移速 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速;
                    float 护甲 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲;

                    int 闪避概率 = UnityEngine.Random.Range(1, 101);

                    bool 闪避开关 = false;
                    if (闪避概率 < 移速 * 10)
                    {
                        闪避开关 = true;
                    }
                    if (闪避开关 == false)
                    {
                        other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * this.transform.parent.Find("攻击距离").GetComponent<塔基本移动技能等>().攻击力;
                        other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().法力值 += 10;
                    }
                    Destroy(this.gameObject);
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
            
        }

        // Hero shots with a latched tower target take this branch. The else branch for
        // hero-versus-hero runs only when no tower target was latched. A collider matching either
        // target name is damaged here only if it carries an opposing tower tag.
        if (other != null && 英雄选择攻击塔对象 != null)
        {
            if (this.transform.parent.tag == "战斗区域1英雄" || this.transform.parent.tag == "战斗区域2英雄" || this.transform.parent.tag == "战斗区域3英雄")
            {
                if ((英雄选择攻击塔对象 != null && other.name == 英雄选择攻击塔对象.name) || (英雄选择攻击对象 != null && other.name == 英雄选择攻击对象.name))
                {
                    if (other.tag == "敌塔1" || other.tag == "敌塔2" || other.tag == "敌塔3")
                    {
                        // Hits on towers ignore armor and dodge: the full 攻击力 is subtracted, and
                        // the shooter gains 10 mana.
                        other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力;
                        parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        // A 单体伤害 projectile adds 攻击力 × (单体伤害 − 1) on top, so the total equals 攻击力
                        // × 单体伤害. For example, 攻击力 40 and 单体伤害 2.5 deal 40 + 60 = 100, and the
                        // shooter gains 20 mana in all.
                        if (this.tag == "单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1);
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        // 受伤单体伤害 works the same way, with 受伤伤害 from the shooter's 技能 as the
                        // multiplier.
                        if (this.tag == "受伤单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1);
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        Destroy(this.gameObject);
                    }
                }
            }

            // Enemy-hero mirror of the block above, hitting only 塔1–塔3. Side and name checks are
            // folded into one condition.
            if ((this.transform.parent.tag == "敌方战斗区域1英雄" || this.transform.parent.tag == "敌方战斗区域2英雄" || this.transform.parent.tag == "敌方战斗区域3英雄") && ((英雄选择攻击塔对象 != null && other.name == 英雄选择攻击塔对象.name) || (英雄选择攻击对象 != null && other.name == 英雄选择攻击对象.name)))
            {
                if (other.tag == "塔1" || other.tag == "塔2" || other.tag == "塔3")
                {
                    other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力;
                    parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                    if (this.tag == "单体伤害")
                    {
                        other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1);
                        parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                    }
                    if (this.tag == "受伤单体伤害")
                    {
                        other.transform.Find("攻击距离").GetComponent<塔基本移动技能等>().当前生命值 -= parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1);
                        parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                    }
                    Destroy(this.gameObject);
                }
            }
        }

        else if (other != null && 英雄选择攻击对象 != null)
        {
            if (this.transform.parent.tag == "战斗区域1英雄" || this.transform.parent.tag == "战斗区域2英雄" || this.transform.parent.tag == "战斗区域3英雄")
            {
                if (英雄选择攻击对象 != null && other.name == 英雄选择攻击对象.name)
                {
                    if (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄")
                    {
                        // Life steal heals the shooter by the mitigated damage times 生命偷取. For
                        // example, armor 25 and 攻击力 50 deal 40, and 生命偷取 0.1 heals 4.
                        float 生命偷取 = this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命偷取;
                        float 移速 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速;
                        float 护甲 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲;

                        int 闪避概率 = UnityEngine.Random.Range(1, 101);

                        bool 闪避开关 = false;
                        if (闪避概率 < 移速 * 10)
                        {
                            闪避开关 = true;
                        }
                        if (闪避开关 == false)
                        {
                            // On a landed hit, both attacker and target gain 10 mana. A dodged hit
                            // gives neither and also skips the skill bonus below, yet the
                            // projectile is still destroyed at the end.
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力;
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * 生命偷取;
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().法力值 += 10;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        // The skill bonus is mitigated by the same armor factor and feeds life
                        // steal too. For example, factor 0.8, 攻击力 50 and 单体伤害 2 add 40 more damage
                        // and heal 40 × 生命偷取.
                        if (闪避开关 == false && this.tag == "单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1);
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1) * 生命偷取;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        if (闪避开关 == false && this.tag == "受伤单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1);
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1) * 生命偷取;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }

                        Destroy(this.gameObject);
                    }
                }
            }
            else if (this.transform.parent.tag == "敌方战斗区域1英雄" || this.transform.parent.tag == "敌方战斗区域2英雄" || this.transform.parent.tag == "敌方战斗区域3英雄")
            {
                // Enemy-hero mirror: it hits only heroes tagged 战斗区域1–3英雄, with identical dodge,
                // mitigation, life steal and mana rules.
                if (英雄选择攻击对象 != null && other.name == 英雄选择攻击对象.name)
                {
                    if (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄")
                    {
                        float 生命偷取 = this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().生命偷取;
                        float 移速 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().移速;
                        float 护甲 = other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().护甲;

                        int 闪避概率 = UnityEngine.Random.Range(1, 101);

                        bool 闪避开关 = false;
                        if (闪避概率 < 移速 * 10)
                        {
                            闪避开关 = true;
                        }
                        if (闪避开关 == false)
                        {
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力;
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * 生命偷取;
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().法力值 += 10;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        if (闪避开关 == false && this.tag == "单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1);
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().单体伤害 - 1) * 生命偷取;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }
                        if (闪避开关 == false && this.tag == "受伤单体伤害")
                        {
                            other.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 -= (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1);
                            this.transform.parent.Find("攻击距离").GetComponent<英雄基本移动技能等>().当前生命值 += (100 / (100 + 护甲)) * parent_攻击距离_英雄基本移动技能等.攻击力 * (this.transform.parent.GetComponent<技能>().受伤伤害 - 1) * 生命偷取;
                            parent_攻击距离_英雄基本移动技能等.法力值 += 10;
                        }

                        Destroy(this.gameObject);
                    }
                }
            }
        }





    }
}

/// <summary>
/// Has no members, so attaching it adds no behaviour of its own.
/// </summary>
public class 敌方属性 : MonoBehaviour
{
}
