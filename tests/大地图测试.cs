/*
 * Drives the overworld SampleScene through the 游戏 helper with the host's player commands: stick,
 * wait, press, tap, hold, release, drag and hover. It asserts on positions, shown objects, texts
 * and children by path. The text 输入 returns is searched for changes such as "Canvas/Panel/对话 = …"
 * or a scene switch "scene: …". After 重启 the tests check what carried over: position, card slots,
 * files in 存档目录 and PlayerPrefs values.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// The overworld (SampleScene), typed as a player would.
public class 大地图测试
{
    /// <summary>
    /// The five colour strings an NPC image may show; the dialogue test expects 色带[3] on the second
    /// male NPC.
    /// </summary>
    static readonly string[] 色带 = { "RGBA(1, 1, 1, 1)", "RGBA(0, 0, 1, 1)", "RGBA(1, 0.92, 0.016, 1)", "RGBA(1, 0, 0, 1)", "RGBA(0, 0, 0, 1)" };

    [Fact]
    public void 摇杆行走_朝向_下次启动回到原处()
    {
        using var g = new 游戏();
        // Ten frames at stick (1, 0) end at x = 10. One frame at (0, 1) adds 1 to y and switches
        // the shown child to north. After 重启 the player stands at (10, 1, 0) again.
        g.输入("stick 1 0", "wait 10", "stick 0 0");
        Assert.Equal(new Vector3(10, 0, 0), g.位置("Player"));
        Assert.True(g.显示中("Player/east"));
        Assert.False(g.显示中("Player/north"));
        g.输入("stick 0 1", "wait 1", "stick 0 0");
        Assert.True(g.显示中("Player/north"));
        Assert.False(g.显示中("Player/east"));
        g.重启();
        g.输入("wait 1");
        Assert.Equal(new Vector3(10, 1, 0), g.位置("Player"));
    }

    [Fact]
    public void 地图生成NPC和树木()
    {
        using var g = new 游戏();
        g.输入("wait 2");
        // Gathers the position of every copy of the three NPC prefabs. Together with the three
        // trees, they must all lie within x −220 to 160 and y −110 to 120, and no two may share a
        // position.
        var npc = new[] { "NPC(Clone)", "女NPC1(Clone)", "女NPC2(Clone)" }.SelectMany(n => g.显示(n).Select((_, i) => g.位置(n, i))).ToList();
        Assert.InRange(g.显示("NPC(Clone)").Length, 3, 4);
        Assert.Equal(2, g.显示("女NPC1(Clone)").Length);
        Assert.Equal(2, g.显示("女NPC2(Clone)").Length);
        var 树 = Enumerable.Range(1, 3).Select(i => g.位置("Tree" + i)).ToList();
        foreach (var p in npc.Concat(树))
        {
            Assert.InRange(p.x, -220, 160);
            Assert.InRange(p.y, -110, 120);
        }
        Assert.Equal(npc.Count + 3, npc.Concat(树).Distinct().Count());
        Assert.All(g.显示("NPC(Clone)/Canvas/Image"), l => Assert.Contains(色带, c => l.EndsWith("color=" + c)));
    }

    [Fact]
    public void 遇到NPC_对话_空格或走开结束并移除NPC()
    {
        using var g = new 游戏();
        g.输入("wait 2");
        var npc = g.位置("NPC(Clone)", 1);
        g.走到(npc.x, npc.y);
        Assert.Equal("NPC(按E对话)", g.文本("Canvas/提示"));
        Assert.Equal("LEVEL.39", g.文本("Canvas/LEVEL"));
        Assert.EndsWith("color=" + 色带[3], g.显示("NPC(Clone)/Canvas/Image")[1]);
        // Pressing E shows the first line, and one tap shows the second.
        Assert.Contains("Canvas/Panel/对话 = 旅行者，你好！", g.输入("press Player E按钮"));
        Assert.True(g.显示中("Canvas/Panel/询问按钮"));
        Assert.Contains("Canvas/Panel/对话 = 最近遗迹附近很不太平。", g.输入("tap 0 0"));
        int 人数 = g.显示("NPC(Clone)").Length;
        // Holding space for three frames closes the panel, removes exactly that NPC and restores
        // the hint "提示".
        g.输入("hold space", "wait 3", "release space");
        Assert.False(g.显示中("Canvas/Panel"));
        Assert.Equal(人数 - 1, g.显示("NPC(Clone)").Length);
        Assert.Equal("提示", g.文本("Canvas/提示"));

        var 女 = g.位置("女NPC1(Clone)");
        g.走到(女.x, 女.y);
        Assert.Contains("Canvas/Panel/对话 = 旅行者，你好！", g.输入("press Player E按钮"));
        // Walking 20 units away also closes the panel and removes her, leaving one of the two
        // 女NPC1 copies.
        g.走到(女.x + 20, 女.y);
        Assert.False(g.显示中("Canvas/Panel"));
        Assert.Single(g.显示("女NPC1(Clone)"));
    }

    [Fact]
    public void 世界遗迹_按F进入_退出回到大地图()
    {
        using var g = new 游戏();
        g.走到(120, 90);
        Assert.Equal("世界遗迹(按F互动)", g.文本("Canvas/提示"));
        Assert.Contains("scene: 世界遗迹内", g.输入("press Player F按钮"));
        Assert.Contains("scene: SampleScene", g.输入("press Canvas/UI按钮 退出遗迹"));
    }

    [Fact]
    public void 寻路开关指向世界遗迹的直线()
    {
        using var g = new 游戏();
        g.输入("stick 1 1", "wait 5", "stick 0 0", "press Canvas/UI按钮 寻路");
        // After five frames of stick (1, 1), the line runs from (5, 5, 0) to the ruin at (120, 90,
        // 0); a second press turns it off.
        Assert.Contains("line=True (5, 5, 0)->(120, 90, 0)", g.显示("Player")[0]);
        g.输入("press Canvas/UI按钮 寻路");
        Assert.Contains("line=False", g.显示("Player")[0]);
    }

    [Fact]
    public void 收藏按存档把卡牌放回各自的格子()
    {
        using var g = new 游戏();
        // A fresh save has cards in gezi0 to gezi17, 18 cards with HERO (17) the last, and gezi18
        // empty. After the deck is built and the game restarted, Image0 to Image14 sit in the 15
        // 出战 slots and gezi0 is empty.
        Assert.Equal(new[] { "Image0" }, g.子物体("gezi0"));
        Assert.Contains("sprite=HERO (17)", g.显示("gezi17/Image17/Image")[0]);
        Assert.Empty(g.子物体("gezi18"));
        g.组卡组();
        g.重启();
        for (int i = 0; i < 15; i++) Assert.Equal(new[] { "Image" + i }, g.子物体("出战格子" + i));
        Assert.Equal(new[] { "Image15" }, g.子物体("gezi15"));
        Assert.Empty(g.子物体("gezi0"));
        // With the collection XML replaced by an empty root and 奖励编号 set to "5", the restart puts
        // Image0 back in gezi0 showing HERO (5).
        File.WriteAllText(Path.Combine(g.存档目录, "英雄收藏xml.xml"), "<a></a>");
        PlayerPrefs.SetString("奖励编号", "5");
        g.重启();
        Assert.Equal(new[] { "Image0" }, g.子物体("gezi0"));
        Assert.Contains("sprite=HERO (5)", g.显示("gezi0/Image0/Image")[0]);
    }

    [Fact]
    public void 拖动卡牌_空格子移入_卡牌互换_别处退回_悬停显示属性()
    {
        using var g = new 游戏();
        // Dropping a card on an empty slot moves it there, and dropping it on another card swaps
        // their slots. A drop on a non-slot object sends Image4 back to gezi4.
        g.输入("press Canvas/UI按钮 打开收藏面板", "drag Image0 gezi30", "drag Image1 Image2", "drag Image4 Canvas/提示");
        Assert.Equal(new[] { "Image0" }, g.子物体("gezi30"));
        Assert.Empty(g.子物体("gezi0"));
        Assert.Equal(new[] { "Image1" }, g.子物体("gezi2"));
        Assert.Equal(new[] { "Image2" }, g.子物体("gezi1"));
        Assert.Equal(new[] { "Image4" }, g.子物体("gezi4"));
        g.输入("hover Image5");
        Assert.Equal("英雄招募消耗：2\n名字：翠林德鲁伊\n攻击力：105\n攻击间隔：1.3\n移动速度：2.0\n攻击范围：2.5\n生命值：1065\n售价：50\n品质：普通\n技能名称：己方加招募值1.5\n生命偷取：0.1\n护甲：6",
            g.文本("Canvas/Panel背包/属性背景/属性信息提示文本"));
    }

    [Fact]
    public void 确定阵容_15张保存并收起背包_不足提示()
    {
        using var g = new 游戏();
        // With only five cards placed, the message "卡牌不足15张！" shows and the backpack stays at
        // alpha 1. After Image5 to Image14 are placed, 确定阵容 saves keys such as 卡组对应属性4 and
        // 对应Sprite14 and hides the backpack.
        g.组卡组(5);
        Assert.True(g.显示中("Canvas/Panel背包/提示缺少卡牌"));
        Assert.Equal("卡牌不足15张！", g.文本("Canvas/Panel背包/提示缺少卡牌"));
        Assert.Contains("alpha=1", g.显示("Canvas/Panel背包")[0]);
        g.输入(Enumerable.Range(5, 10).Select(i => $"drag Image{i} 出战格子{i}").Append("press Canvas/Panel背包 确定阵容").ToArray());
        Assert.False(g.显示中("Canvas/Panel背包/提示缺少卡牌"));
        Assert.Contains("alpha=0", g.显示("Canvas/Panel背包")[0]);
        Assert.True(g.显示中("Canvas/摇杆"));
        Assert.Equal("4", PlayerPrefs.GetString("卡组对应属性4"));
        Assert.Equal("14", PlayerPrefs.GetString("对应Sprite14"));
    }

    [Fact]
    public void 进入交战_空卡组打开背包_不全提示_收藏进入战斗()
    {
        using var g = new 游戏();
        g.输入("wait 2");
        var npc = g.位置("NPC(Clone)", 1);
        g.走到(npc.x, npc.y);
        // With no deck, 进入交战界面 opens the backpack and shows 收藏确定进入战斗. With 5 cards it shows
        // 提示未完成卡组文本, and with all 15 placed the button loads the round-based battle scene.
        g.输入("press Player E按钮", "press Canvas/UI按钮 进入交战界面");
        Assert.Contains("alpha=1", g.显示("Canvas/Panel背包")[0]);
        Assert.True(g.显示中("Canvas/Panel背包/收藏确定进入战斗"));
        g.输入(Enumerable.Range(0, 5).Select(i => $"drag Image{i} 出战格子{i}").Append("press Canvas/UI按钮 进入交战界面").ToArray());
        Assert.True(g.显示中("Canvas/提示未完成卡组文本"));
        g.输入(Enumerable.Range(5, 10).Select(i => $"drag Image{i} 出战格子{i}").ToArray());
        Assert.Contains("scene: 回合+即时", g.输入("press Canvas/UI按钮 收藏进入战斗"));
    }

    [Fact]
    public void 出售卡牌按品质得技能点_15张时拒绝()
    {
        using var g = new 游戏();
        // Running totals of 20, 100 and 260 mean Image0, Image6 and Image14 sell for 20, 80 and
        // 160 points. After three sales 15 of the 18 cards remain, and the next sale is refused
        // with 卡牌过少提示. After 重启 exactly 15 gezi slots are filled.
        g.输入("hover Image0/Image", "press Canvas/出售卡牌 打开出售面板");
        Assert.True(g.显示中("Canvas/出售面板"));
        Assert.Contains("sprite=HERO (0)", g.显示("Canvas/出售面板/出售英雄图片")[0]);
        Assert.Contains("Canvas/出售面板/技能点 = 技能点：20", g.输入("press Canvas/出售卡牌 出售卡牌按钮"));
        Assert.Empty(g.显示("Image0"));
        Assert.Contains("技能点：100", g.输入("hover Image6/Image", "press Canvas/出售卡牌 打开出售面板", "press Canvas/出售卡牌 出售卡牌按钮"));
        Assert.Contains("技能点：260", g.输入("hover Image14/Image", "press Canvas/出售卡牌 打开出售面板", "press Canvas/出售卡牌 出售卡牌按钮"));
        g.输入("hover Image1/Image", "press Canvas/出售卡牌 打开出售面板");
        Assert.True(g.显示中("Canvas/卡牌过少提示"));
        Assert.False(g.显示中("Canvas/出售面板"));
        g.重启();
        Assert.Equal(15, Enumerable.Range(0, 180).Count(i => g.子物体("gezi" + i).Length > 0));
    }

    [Fact]
    public void 技能加点_花10点按规则加值_确定保存_取消恢复_关闭保存()
    {
        using var g = new 游戏();
        // Selling Image0 gives 20 points. One attack point that is then cancelled changes nothing.
        // Confirmed, it costs 10 points and raises Image1's attack from 107 to 107.48. Closing
        // with 按钮关闭 after the health presses also keeps the values, as the hover text then shows
        // 生命值：865.
        g.输入("hover Image0/Image", "press Canvas/出售卡牌 打开出售面板", "press Canvas/出售卡牌 出售卡牌按钮");
        g.输入("hover Image1/Image", "press Canvas/技能加点 打开英雄技能加点面板", "wait 1");
        Assert.Equal("107", g.文本("Canvas/英雄技能加点面板/攻击力"));
        Assert.Equal("技能点：20", g.文本("Canvas/英雄技能加点面板/技能点"));
        g.输入("press Canvas/英雄技能加点面板 攻击力按钮加点", "press Canvas/英雄技能加点面板 按钮取消");
        Assert.Equal("107", g.文本("Canvas/英雄技能加点面板/攻击力"));
        Assert.Equal("技能点：20", g.文本("Canvas/英雄技能加点面板/技能点"));
        g.输入("press Canvas/英雄技能加点面板 攻击力按钮加点", "press Canvas/英雄技能加点面板 按钮确定");
        Assert.Equal("107.48", g.文本("Canvas/英雄技能加点面板/攻击力"));
        Assert.Equal("技能点：10", g.文本("Canvas/英雄技能加点面板/技能点"));
        g.输入("press Canvas/英雄技能加点面板 按钮取消");
        Assert.Equal("107.48", g.文本("Canvas/英雄技能加点面板/攻击力"));
        Assert.Equal("技能点：10", g.文本("Canvas/英雄技能加点面板/技能点"));
        g.输入("press Canvas/英雄技能加点面板 生命值按钮加点", "press Canvas/英雄技能加点面板 生命值按钮加点", "press Canvas/英雄技能加点面板 按钮关闭");
        Assert.False(g.显示中("Canvas/英雄技能加点面板"));
        g.输入("hover Image1/Image");
        Assert.Contains("攻击力：107.48", g.文本("Canvas/Panel背包/属性背景/属性信息提示文本"));
        Assert.Contains("生命值：865", g.文本("Canvas/Panel背包/属性背景/属性信息提示文本"));
    }

    [Fact]
    public void 暂停恢复时间_面板开关_退出时保存卡牌位置()
    {
        using var g = new 游戏();
        // While paused, ten frames of stick (1, 0) leave the player at the origin; after resuming,
        // ten frames move it to x = 10.
        g.输入("press Canvas/UI按钮 时间暂停", "stick 1 0", "wait 10");
        Assert.Equal(new Vector3(0, 0, 0), g.位置("Player"));
        g.输入("press Canvas/UI按钮 时间恢复", "wait 10", "stick 0 0");
        Assert.Equal(new Vector3(10, 0, 0), g.位置("Player"));
        g.输入("press Canvas/UI按钮 打开确定退出面板", "press Canvas/UI按钮 打开属性面板");
        Assert.True(g.显示中("Canvas/确定退出面板") && g.显示中("Canvas/属性面板"));
        g.输入("press Canvas/UI按钮 确定取消按钮", "press Canvas/UI按钮 确定属性面板");
        Assert.False(g.显示中("Canvas/确定退出面板") || g.显示中("Canvas/属性面板"));
        // 退出 ends the run, leaving Engine.Running false. The move of Image3 to gezi40 made just
        // before it is found again after 重启.
        g.输入("press Canvas/UI按钮 打开收藏面板", "drag Image3 gezi40", "press Canvas/UI按钮 退出");
        Assert.False(Engine.Running);
        g.重启();
        Assert.Equal(new[] { "Image3" }, g.子物体("gezi40"));
    }

    [Fact]
    public void 翻页拖动后停到最近的一页()
    {
        using var g = new 游戏();
        // Dropping page 3 elsewhere leaves the scroll at 0.366. After 300 frames it settles
        // between 0.399 and 0.4, page 3's position 2000 / 5000.
        g.输入("drag Canvas/翻页/Viewport/Content/页3 Canvas/提示");
        Assert.Contains("scroll=0.366", g.显示("Canvas/翻页")[0]);
        g.输入("wait 300");
        Assert.InRange(主机.找("Canvas/翻页").GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition, 0.399f, 0.4f);
    }

    [Fact]
    public void JSON存档把0号英雄的父物体写成gezi100()
    {
        using var g = new 游戏();
        // The saved hero list has 18 entries; entry 0 records 父物体 as "gezi100" and entry 1 as an
        // empty string.
        var 英雄 = JArray.Parse(File.ReadAllText(Path.Combine(g.存档目录, "英雄数据.json")));
        Assert.Equal("gezi100", (string)英雄[0]["父物体"]);
        Assert.Equal("", (string)英雄[1]["父物体"]);
        Assert.Equal(18, 英雄.Count);
    }
}
