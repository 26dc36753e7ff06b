/*
 * Battle tests that drive the game only through typed commands and then read the scene back as UI
 * text, slider values, child names and hero fields. Each test starts a fresh 游戏, which has its own
 * save folder and a fixed seed, and disposes it when the test ends. Most tests enter a battle
 * through 新战斗, which builds a full deck and walks to an NPC first. 放 needs the Fight_父类 that the
 * battle screen provides, so it only works after a battle has been entered. Static fields,
 * PlayerPrefs and Time.timeScale are shared state that the tests also check.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// The battles (NEW_FN and 回合+即时) and what they feed on the map (level, drop rates), typed as a player
// would. With seed 2 the second
// 女NPC2 is level 1 (NEW_FN) and the fourth NPC level 7 (回合+即时); with seed 57 the first 女NPC1 is
// level 7 and the first 女NPC2 level 20.
public class 战斗测试
{
    /// <summary>
    /// Checks every clone name from Image0(Clone) to Image30(Clone) and keeps the raw show lines
    /// whose tag matches. A clone that is not in the scene adds no lines.
    /// </summary>
    static string[] 英雄(游戏 g, string 标签) =>
        Enumerable.Range(0, 31).SelectMany(i => g.显示($"Image{i}(Clone)")).Where(l => l.Contains("tag=" + 标签)).ToArray();

    /// <summary>
    /// The defaults pick seed 2 and the second 女NPC2. 进入战斗 first moves cards 0 to 14 into the deck,
    /// so every battle starts with those 15 cards.
    /// </summary>
    static 游戏 新战斗(int seed = 2, string npc = "女NPC2(Clone)", int 第几个 = 1)
    {
        var g = new 游戏(seed);
        g.进入战斗(npc, 第几个);
        return g;
    }

    // Brings hero n in at (x, y) with its values from 敌方数据, as the battle brings an enemy in; the area it stands
    // in gives it its side and lane on the next frame.
    static 英雄基本移动技能等 放(int n, float x, float y)
    {
        var 英雄 = Object.Instantiate(Resources.Load<GameObject>("Image" + n), new Vector3(x, y, 0), Quaternion.identity);
        // This needs the Main Camera's Fight_父类, which exists only once a battle screen is up, so
        // 放 must follow 新战斗.
        主机.找("Main Camera").GetComponent<Fight_父类>().敌方英雄信息(英雄);
        // Returns the component on the child named 攻击距离. Its transform.parent is the hero's root
        // object, which 瞬移 warps and which the targeting assertions compare against.
        return 英雄.transform.Find("攻击距离").GetComponent<英雄基本移动技能等>();
    }

    // Moves a hero as the blink skills do.
    static void 瞬移(英雄基本移动技能等 英雄, float x, float y) => 英雄.transform.parent.GetComponent<NavMeshAgent>().Warp(new Vector3(x, y, 0));

    /// <summary>
    /// Copies the current health values into an array, so earlier snapshots can be compared with
    /// later ones.
    /// </summary>
    static float[] 血(params 英雄基本移动技能等[] 英雄们) => 英雄们.Select(h => h.当前生命值).ToArray();

    [Fact]
    public void 胜利后经验值加进存档并换算成等级和技能值()
    {
        using var g = 新战斗(57, "女NPC1(Clone)", 0);
        Assert.True(g.打到结束());
        Assert.True(g.显示中("Canvas/失败胜利结算面板/胜利"));
        g.输入("press Canvas/UI按钮 退出遗迹");
        Assert.Equal("当前等级：2当前经验值：110/240", g.文本("Canvas/经验值"));
        Assert.Equal(110, g.数值("Canvas/经验值条"));
        Assert.Equal(new[] { "14.6", "0.56", "20.6" }, new[] { "抽卡间隔数值", "招募值增长速度数值", "每回合法力" }.Select(t => g.文本("Canvas/" + t)));
        // 重启 clears the static fields and reseeds the game but keeps 存档目录. The next line therefore
        // passes only if the experience was written to the save.
        g.重启();
        Assert.Equal("当前等级：2当前经验值：110/240", g.文本("Canvas/经验值"));
    }

    [Fact]
    public void 当前爆率按NPC等级()
    {
        // From level 1 to level 20 the rates shift from 40/30/20/10 to 34/28/22/16. Each set adds
        // up to 100.
        using (var g = 新战斗(57, "女NPC2(Clone)", 0))
            Assert.Equal("敌人等级20当前爆率为  普通：34稀有:28史诗:22 传说:16(百分比。打开收藏获取!)", g.文本("Canvas/当前爆率提示"));
        using (var g = 新战斗())
            Assert.Equal("敌人等级1当前爆率为  普通：40稀有:30史诗:20 传说:10(百分比。打开收藏获取!)", g.文本("Canvas/当前爆率提示"));
    }

    [Fact]
    public void 卡组上场_洗牌发五张_按间隔抽牌_牌库空时从坟场洗回()
    {
        using var g = 新战斗();
        var 手牌 = g.子物体("Canvas/手牌");
        var 全部 = 手牌.Concat(g.子物体("Canvas/备战牌库")).ToArray();
        Assert.Equal(5, 手牌.Length);
        // Hand and reserve pile together must hold exactly Image0 to Image14. Both lists are
        // sorted before they are compared.
        Assert.Equal(Enumerable.Range(0, 15).Select(i => "Image" + i).OrderBy(n => n), 全部.OrderBy(n => n));
        // The same names in unsorted order must differ from 0…14, which shows the deck was
        // shuffled.
        Assert.NotEqual(Enumerable.Range(0, 15).Select(i => "Image" + i), 全部);
        // Substring(5) removes the "Image" prefix. For example, Image7 must show sprite HERO (7)
        // wherever it sits.
        Assert.All(全部, n => Assert.Contains("sprite=HERO (" + n.Substring(5) + ")", g.显示("Canvas/" + (手牌.Contains(n) ? "手牌/" : "备战牌库/") + n)[0]));
        // With 5 cards still in hand after 735 and 6 after 745, the first draw falls between those
        // two points.
        g.输入("wait 735");
        Assert.Equal(5, g.子物体("Canvas/手牌").Length);
        g.输入("wait 10");
        Assert.Equal(6, g.子物体("Canvas/手牌").Length);
        // Each round plays the first card. The tap's y cycles by r%3: r=0 gives 10, r=1 gives 0
        // and r=2 gives -10, spreading heroes over all three lanes until the reshuffle hint
        // appears or 150 rounds pass.
        for (int r = 0; r < 150 && g.文本("Canvas/提示重洗牌") == ""; r++) g.输入("wait 100", "key 1", "tap -15 " + (10 - 10 * (r % 3)));
        Assert.Equal("牌库没牌了，已将已使用英雄重新洗入牌库", g.文本("Canvas/提示重洗牌"));
        Assert.NotEmpty(g.子物体("Canvas/备战牌库"));
    }

    [Fact]
    public void 招募值按倍数增长到10为止()
    {
        using var g = 新战斗();
        g.输入("wait 100");
        // The bounds on the text are looser than on the slider, which leaves room for how the
        // number is rounded when displayed.
        Assert.InRange(g.数值("Canvas/招募值条"), 1.05f, 1.08f);
        Assert.InRange(float.Parse(g.文本("Canvas/招募数值")), 1.04f, 1.08f);
        g.输入("wait 1000");
        // After 1100 in total the value has stopped at 10, not gone past it.
        Assert.Equal(10, g.数值("Canvas/招募值条"));
        Assert.Equal("10", g.文本("Canvas/招募数值"));
    }

    [Fact]
    public void 选牌显示属性_点战斗区域放英雄_扣招募值_牌进坟场()
    {
        using var g = 新战斗();
        var 手牌 = g.子物体("Canvas/手牌");
        // The hint shown after key q is expected to match what pressing the fifth card's button
        // shows.
        g.输入("wait 500", "key q");
        string 第五张属性 = g.文本("Canvas/提示框");
        g.输入($"press Canvas/手牌/{手牌[4]} 英雄按钮", "wait 1");
        Assert.Equal(第五张属性, g.文本("Canvas/提示框"));
        g.输入("key 1");
        Assert.StartsWith("英雄招募消耗：", g.文本("Canvas/提示框"));
        Assert.NotEqual(第五张属性, g.文本("Canvas/提示框"));
        // Reads the recruit cost out of the hint text, for example 3.5 from "英雄招募消耗：3.5".
        float 消耗 = float.Parse(Regex.Match(g.文本("Canvas/提示框"), @"消耗：([\d.]+)").Groups[1].Value);
        float 之前 = g.数值("Canvas/招募值条");
        g.输入("tap -15 0", "wait 1");
        Assert.InRange(g.位置(手牌[0] + "(Clone)").x, -15, -14.9f);
        // A tap at y 0 tags the hero 战斗区域2英雄. The test below shows that y 10 gives 战斗区域1英雄.
        Assert.Contains("tag=战斗区域2英雄", g.显示(手牌[0] + "(Clone)")[0]);
        // The lower bound leaves 0.1 for recruit value that grows back during the "wait 1".
        Assert.InRange(之前 - g.数值("Canvas/招募值条"), 消耗 - 0.1f, 消耗);
        Assert.Equal(new[] { 手牌[0] }, g.子物体("Canvas/卡牌坟场"));
    }

    [Fact]
    public void 招募值不够时点击不放英雄()
    {
        using var g = 新战斗();
        var 第一张 = g.子物体("Canvas/手牌")[0];
        // At the very start the recruit value has not grown enough to pay for the card, so the tap
        // places nothing.
        g.输入("key 1", "tap -15 0", "wait 1");
        Assert.Empty(g.显示(第一张 + "(Clone)"));
        Assert.Contains(第一张, g.子物体("Canvas/手牌"));
        Assert.Empty(g.子物体("Canvas/卡牌坟场"));
    }

    [Fact]
    public void 敌人按间隔从有塔的路出生_敌塔全倒胜利得经验()
    {
        using var g = 新战斗();
        // No enemy exists at 995 and exactly one exists by 1005, which puts the first spawn
        // between those points.
        g.输入("wait 995");
        Assert.DoesNotContain("tag=敌方战斗区域", string.Join("\n", Enumerable.Range(0, 31).SelectMany(i => g.显示($"Image{i}(Clone)"))));
        g.输入("wait 10");
        var 敌人 = Enumerable.Range(0, 31).SelectMany(i => g.显示($"Image{i}(Clone)")).Where(l => l.Contains("tag=敌方战斗区域")).ToList();
        Assert.Single(敌人);
        // The spawn x must be 15.x or 16.x, and the y must be one of the lane heights 10, 0 or
        // -10.
        Assert.Matches(@"position=\(1[56]\.\d+, (10|0|-10)\.?\d*, 0\)", 敌人[0]);
        Assert.True(g.打到结束());
        Assert.True(g.显示中("Canvas/失败胜利结算面板/胜利"));
        Assert.False(g.显示中("Canvas/失败胜利结算面板/失败"));
        Assert.Empty(new[] { "敌塔1", "敌塔2", "敌塔3" }.SelectMany(t => g.显示(t)));
        // A win sets 胜负经验值 to 30, while the defeat test expects 0.
        Assert.Equal(30, Player_Control.胜负经验值);
    }

    [Fact]
    public void 己方塔全倒显示失败()
    {
        // No card is ever played here, so the enemy is left to destroy all three of our towers.
        using var g = 新战斗(2, "女NPC1(Clone)", 0);
        for (int i = 0; i < 100 && !g.显示中("Canvas/失败胜利结算面板"); i++) g.输入("wait 100");
        Assert.True(g.显示中("Canvas/失败胜利结算面板/失败"));
        Assert.False(g.显示中("Canvas/失败胜利结算面板/胜利"));
        Assert.Empty(new[] { "塔1", "塔2", "塔3" }.SelectMany(t => g.显示(t)));
        Assert.Equal(0, Player_Control.胜负经验值);
    }

    [Fact]
    public void 英雄走向敌塔射击_塔打进入范围的英雄_敌人黄血条_死者移除并记功()
    {
        using var g = 新战斗();
        var 英雄名 = g.子物体("Canvas/手牌")[0] + "(Clone)";
        // The hero goes to lane 1 (y 10). x0 is its start, which the following waits are measured
        // against.
        g.输入("wait 300", "key 1", "tap -15 10", "wait 1");
        float x0 = g.位置(英雄名).x;
        g.输入("wait 300", "key 1", "tap -15 10");
        Assert.Contains("tag=战斗区域1英雄", g.显示(英雄名)[0]);
        // Enemies spawn at positive x, so moving more than 10 in x means the hero walked toward
        // the enemy towers.
        Assert.True(g.位置(英雄名).x > x0 + 10);
        g.输入("wait 300", "key 1", "tap -15 10", "wait 300");
        // The tower's health must be below 1800, meaning it has been hit at least once and is
        // still standing.
        Assert.InRange(g.数值("敌塔1/Canvas/生命值"), 0, 1799);
        Assert.InRange(g.数值(英雄名 + "/Canvas/生命值"), 0, 主机.找(英雄名 + "/Canvas/生命值").GetComponent<UnityEngine.UI.Slider>().maxValue - 1);
        bool 黄血条 = false;
        // Keeps playing for up to 20 rounds until a kill is logged. In each round it also checks
        // every enemy's health-bar fill for Unity's yellow.
        for (int r = 0; r < 20 && !g.全部输出.Contains("成功进入对方死亡击杀名单"); r++)
        {
            g.输入("wait 300", "key 1", "tap -15 10");
            foreach (var 敌人 in 英雄(g, "敌方战斗区域"))
                黄血条 |= g.显示(Regex.Match(敌人, @"^(\S+): ").Groups[1].Value + "/Canvas/生命值/Fill").Any(l => l.Contains("color=RGBA(1, 0.92, 0.016, 1)"));
        }
        Assert.True(黄血条);
        Assert.Empty(g.显示("敌塔1"));
        Assert.Contains("成功进入对方死亡击杀名单", g.全部输出);
    }

    [Fact]
    public void 法力满时放技能_弹幕飘过()
    {
        // Seed 2 with the fourth NPC gives the 回合+即时 battle. 打到结束 then presses time-resume after
        // each card.
        using var g = 新战斗(2, "NPC(Clone)", 3);
        Assert.True(g.打到结束(回合制: true));
        // Collects every 弹幕 text that was set on a Canvas/HERO (n) object during the battle.
        var 弹幕 = Regex.Matches(g.全部输出, @"Canvas/HERO \((\d+)\)/弹幕 = (.+)");
        Assert.NotEmpty(弹幕);
        Assert.Contains("销毁", g.全部输出);
    }

    [Fact]
    public void 范围伤害每次每人只打一次_附近一条路从2路打1路或3路()
    {
        using var g = 新战斗();
        // Time is paused, so only the skills forced by setting 法力值 below change anyone's health.
        g.输入("press Canvas/UI按钮 时间暂停");
        var 本条路 = 放(6, -5, 0);
        var 我方附近 = 放(21, -5, 0);
        var 我方1路 = 放(22, -8, 10);
        var 我方3路 = 放(22, -8, -10);
        var 敌方 = new[] { 放(22, 8, 10), 放(22, 8, 0), 放(22, 8, -10) };
        var 敌方附近 = 放(21, 5, 0);
        // Gives the heroes time to take their side and lane from the area they stand in before any
        // skill fires.
        g.输入("wait 2");
        var 前 = 血(敌方);
        本条路.法力值 = 100;
        g.输入("wait 1");
        var 一次 = 血(敌方);
        本条路.法力值 = 100;
        g.输入("wait 1");
        Assert.True(前[1] > 一次[1]);
        // Two casts must remove the same amount, to 2 decimals, showing that each target is hit
        // only once per cast.
        Assert.Equal(前[1] - 一次[1], 一次[1] - 敌方[1].当前生命值, 2);
        // The lane 1 and lane 3 enemies are untouched by the lane-2 skill.
        Assert.Equal(new[] { 前[0], 前[2] }, new[] { 敌方[0].当前生命值, 敌方[2].当前生命值 });

        前 = 血(敌方[0], 敌方[1], 敌方[2], 敌方附近);
        我方附近.法力值 = 100;
        g.输入("wait 1");
        var 后 = 血(敌方[0], 敌方[1], 敌方[2], 敌方附近);
        Assert.Equal(new[] { 前[1], 前[3] }, new[] { 后[1], 后[3] });
        // The lane-2 enemy and the nearby enemy are unchanged, and exactly one of the lane 1 and
        // lane 3 enemies lost health.
        Assert.Single(new[] { 0, 2 }, i => 后[i] < 前[i]);

        前 = 血(我方1路, 本条路, 我方附近, 我方3路);
        敌方附近.法力值 = 100;
        g.输入("wait 1");
        后 = 血(我方1路, 本条路, 我方附近, 我方3路);
        Assert.Equal(new[] { 前[1], 前[2] }, new[] { 后[1], 后[2] });
        // This is the mirror case: the enemy hero 21 hits exactly one of our lane 1 and lane 3
        // heroes.
        Assert.Single(new[] { 0, 3 }, i => 后[i] < 前[i]);
    }

    [Fact]
    public void 单体治疗只治一个友方_群体持续治疗每次放都治疗()
    {
        using var g = 新战斗();
        g.输入("press Canvas/UI按钮 时间暂停");
        var 医仙 = 放(25, -5, 0);
        var 伤员 = new[] { 放(22, -5, 1), 放(22, -5, -1) };
        g.输入("wait 2");
        // Health is set only after the wait, once the heroes have taken their values.
        foreach (var h in 伤员) h.当前生命值 = 100;
        医仙.法力值 = 100;
        g.输入("wait 1");
        // Exactly one of the two wounded heroes ends above 100.
        Assert.Single(伤员, h => h.当前生命值 > 100);

        g.输入("press Canvas/UI按钮 时间恢复");
        var 祭司 = 放(26, -12, -10);
        var 队友 = new[] { 放(26, -12, -9), 放(26, -12, -11) };
        g.输入("wait 2");
        祭司.法力值 = 100;
        g.输入("wait 250");
        // A 法力值 of 0 after the wait shows that the skill fired and used up the mana.
        Assert.Equal(0, 祭司.法力值);
        foreach (var h in 队友) h.当前生命值 = 100;
        祭司.法力值 = 100;
        g.输入("wait 60");
        // The second cast also heals both teammates, so the heal applies on every cast.
        Assert.All(队友, h => Assert.True(h.当前生命值 > 100));
    }

    [Fact]
    public void 冲锋刷新和瞬移刷新结束后攻击力复原()
    {
        using var g = 新战斗();
        var 狂战士 = 放(10, -12, 10);
        var 忍者 = 放(11, -12, -10);
        g.输入("wait 2");
        狂战士.法力值 = 忍者.法力值 = 100;
        g.输入("wait 10");
        // A charge raises 140 to 140 × 1.25 = 175 while it lasts. The next check sees it back at
        // 140.
        Assert.Equal(140 * 1.25f, 狂战士.攻击力, 3);
        g.输入("wait 200");
        Assert.Equal(140, 狂战士.攻击力, 3);
        Assert.Equal(177, 忍者.攻击力, 3);
    }

    [Fact]
    public void 目标离开攻击范围就不再是目标_敌方换目标后恢复移速_无目标时关掉的导航再打开()
    {
        using var g = 新战斗();
        g.输入("press Canvas/UI按钮 时间暂停");
        var 敌人 = 放(29, 5, 0);
        var 甲 = 放(22, -5, 0);
        var 乙 = 放(22, -15, 0);
        g.输入("wait 1");
        // Warping the enemy next to 甲 makes it stop (移速 0) and makes 甲 choose its root object as
        // the target.
        瞬移(敌人, -4, 0);
        g.输入("wait 2");
        Assert.Equal(0, 敌人.移速);
        Assert.Equal(敌人.transform.parent.gameObject, 甲.选择攻击对象);
        // Bringing 乙 up against the enemy should give it back its full 移动速度.
        瞬移(乙, -4, 1);
        g.输入("wait 2");
        Assert.Equal(敌人.移动速度, 敌人.移速);
        // Once the enemy leaves range, 甲 drops both its collider reference and its target.
        瞬移(敌人, 5, 0);
        g.输入("wait 1");
        Assert.Null(甲.碰撞物体);
        Assert.Null(甲.选择攻击对象);

        var 丙 = 放(22, -15, 10);
        g.输入("press Canvas/UI按钮 时间恢复", "wait 1");
        瞬移(敌人, -14, 10);
        g.输入("wait 2");
        瞬移(敌人, 5, 0);
        g.输入("wait 2");
        float x = 丙.transform.position.x;
        g.输入("wait 50");
        // Moving more than 2 in x after the enemy leaves shows that 丙's navigation runs again.
        Assert.True(丙.transform.position.x > x + 2);
    }

    // The battle destroys one skill shot of a tag each frame, so when four heroes cast at once the last shots
    // reach their foe; one with 移速 11 dodges every shot, and with it the skill's bonus damage.
    [Fact]
    public void 闪避的敌人也躲开技能伤害()
    {
        using var g = 新战斗();
        // Three copies of Image4 and one Image13 are placed on the same spot so that they cast
        // together.
        var 刺客们 = new[] { 放(4, -5, 0), 放(13, -5, 0), 放(4, -5, 0), 放(4, -5, 0) };
        var 敌人 = 放(22, 5, 0);
        g.输入("wait 1");
        瞬移(敌人, -4.1f, 0);
        g.输入("wait 2");
        // Both speed fields are set to 11, the value at which every shot is dodged.
        敌人.移速 = 敌人.移动速度 = 11;
        var 前 = 敌人.当前生命值;
        foreach (var h in 刺客们) h.法力值 = 100;
        g.输入("wait 10");
        Assert.Contains("造成单体伤害:250%", g.全部输出);
        // The skill message was logged, yet the enemy's health is exactly what it was before the
        // casts.
        Assert.Equal(前, 敌人.当前生命值);
    }

    [Fact]
    public void 点击英雄显示属性_己方读存档_敌方读敌方数据()
    {
        using var g = 新战斗();
        var 手牌 = g.子物体("Canvas/手牌");
        g.输入("wait 500", "key 1", "tap -15 0", "wait 1");
        var p = g.位置(手牌[0] + "(Clone)");
        g.输入($"tap {p.x} {p.y}");
        // Hero data is read straight from the JSON file, using the hero's number as the array
        // index.
        var 数据 = Newtonsoft.Json.Linq.JArray.Parse(System.IO.File.ReadAllText(Application.dataPath + "/Resources/敌方数据.json"));
        Assert.Contains("\n名字：" + 数据[int.Parse(手牌[0].Substring(5))]["名字"] + "\n", g.文本("Canvas/提示框"));
        g.输入("wait 1000");
        var 敌人 = 英雄(g, "敌方战斗区域")[0];
        // Takes the enemy's index from its sprite number, then taps the enemy at its shown
        // position.
        int 图片 = int.Parse(Regex.Match(敌人, @"sprite=HERO \((\d+)\)").Groups[1].Value);
        var e = Regex.Match(敌人, @"position=\(([-\d.]+), ([-\d.]+),");
        g.输入($"tap {e.Groups[1].Value} {e.Groups[2].Value}");
        Assert.Contains("\n名字：" + 数据[图片]["名字"] + "\n", g.文本("Canvas/提示框"));
        Assert.StartsWith("英雄招募消耗：" + 数据[图片]["消耗"] + "\n", g.文本("Canvas/提示框"));
    }

    [Fact]
    public void 胜利奖励卡牌和技能点_退出后卡牌加入收藏_中途退出没有奖励()
    {
        using (var g = 新战斗())
        {
            Assert.True(g.打到结束());
            var 奖励 = Regex.Match(g.显示("Canvas/失败胜利结算面板/奖励图片")[0], @"sprite=HERO \((\d+)\)").Groups[1].Value;
            Assert.Matches("^(普通|稀有|史诗|传说)$", g.文本("Canvas/失败胜利结算面板/胜利/品质提示"));
            var 技能点 = Regex.Match(g.文本("Canvas/失败胜利结算面板/胜利/技能点奖励品质提示文本"), @"^获取技能点数:(\d+)获取技能点评价(普通|稀有|史诗|传说)$").Groups[1].Value;
            Assert.Contains(技能点, new[] { "1", "2", "3", "4" });
            g.输入("press Canvas/UI按钮 退出遗迹");
            // After leaving, the reward card's sprite appears under Image18/Image.
            Assert.Contains("sprite=HERO (" + 奖励 + ")", g.显示("Image18/Image")[0]);
            // Takes the last printed line after opening the sell panel and keeps the part after "
            // = ", which must read 技能点：n.
            Assert.Equal("技能点：" + 技能点, g.输入("press Canvas/出售卡牌 打开出售面板").Trim().Split('\n').Last().Split(" = ").Last());
        }
        using (var g = 新战斗())
        {
            // Leaving without fighting gives no card, so Image18 must not exist.
            g.输入("press Canvas/UI按钮 退出遗迹");
            Assert.Empty(g.显示("Image18"));
        }
    }

    [Fact]
    public void 回合制_到点停时间抽一张出敌人_场上无英雄不能继续()
    {
        using var g = 新战斗(2, "NPC(Clone)", 3);
        Assert.False(g.显示中("Canvas/回合UI"));
        g.输入("wait 735");
        Assert.Equal(1, Time.timeScale);
        g.输入("wait 10");
        // Time stops at the same point as the first draw, between 735 and 745.
        Assert.Equal(0, Time.timeScale);
        Assert.True(g.显示中("Canvas/回合UI"));
        Assert.Equal(6, g.子物体("Canvas/手牌").Length);
        Assert.Single(英雄(g, "敌方战斗区域"));
        // With no hero of ours on the field, resuming shows a warning and time stays at 0.
        g.输入("wait 100", "press Canvas/UI按钮 时间恢复");
        Assert.True(g.显示中("Canvas/提示有无英雄"));
        Assert.Equal(0, Time.timeScale);
        Assert.Single(英雄(g, "敌方战斗区域"));
        // Once a hero is placed, the same resume restarts time and hides the round UI.
        g.输入("key 1", "tap -15 0", "press Canvas/UI按钮 时间恢复");
        Assert.Equal(1, Time.timeScale);
        Assert.False(g.显示中("Canvas/回合UI"));
        g.输入("wait 745");
        Assert.Equal(0, Time.timeScale);
        Assert.True(g.显示中("Canvas/回合UI"));
    }

    [Fact]
    public void 胜利的技能点加到已存的技能点上()
    {
        using var g = new 游戏(2);
        // Sells a card before any battle, which leaves a stored total of 160 skill points.
        g.输入("hover Image17/Image", "press Canvas/出售卡牌 打开出售面板", "press Canvas/出售卡牌 出售卡牌按钮");
        Assert.Equal(160, PlayerPrefs.GetInt("总共技能点奖励"));
        g.进入战斗("女NPC2(Clone)", 1);
        Assert.True(g.打到结束());
        var 奖励 = int.Parse(Regex.Match(g.文本("Canvas/失败胜利结算面板/胜利/技能点奖励品质提示文本"), @"\d+").Value);
        // The battle's reward is added to the stored 160 rather than replacing it.
        Assert.Equal(160 + 奖励, PlayerPrefs.GetInt("总共技能点奖励"));
    }
}
