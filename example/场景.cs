/*
 * Registers prefabs and four scene builders with Engine, and leaves loading to whoever calls
 * Engine.LoadScene. 注册 builds the shared prefabs first and stores them in static fields, because
 * the hero, NPC and tower builders and the scene builders read those fields. A scene built before
 * 注册 would hand its scripts null prefabs. Each scene builder creates its GameObjects through 物体
 * and 文本, then copies them into the public fields of the scripts it adds, so each script points at
 * objects of the same build. 触发球 and 触发圆 give an object a 3D or a 2D trigger collider of a chosen
 * radius.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// The scenes and prefabs, built in code as the Unity editor would hold them: names, tags, layers,
// children and the scripts' public fields. No game rule lives here.
static class 场景
{
    static GameObject 攻击特效, 弹幕, 奖励模板, 男NPC, 女NPC1, 女NPC2;

    public static void 注册()
    {
        // Engine.Prefab takes the built object out of the scene roots, so its scripts get no Awake
        // here; only the copies made from it wake up.
        攻击特效 = Engine.Prefab(() =>
        {
            var g = 物体("攻击特效");
            触发球(g, 0.3f);
            g.AddComponent<攻击弹道>();
            return g;
        });
        弹幕 = Engine.Prefab(() =>
        {
            var g = 物体("弹幕", ui: true);
            g.AddComponent<Image>();
            g.AddComponent<图文弹幕>().speed = 300;
            文本("弹幕", g.transform);
            return g;
        });
        奖励模板 = Engine.Prefab(() =>
        {
            var g = 物体("奖励模板", tag: "物品模板", ui: true);
            g.AddComponent<物体拖动>();
            g.AddComponent<CanvasGroup>();
            物体("Image", g.transform, tag: "物品模板", ui: true).AddComponent<Image>();
            文本("Text", g.transform);
            return g;
        });
        // The male NPC carries the tag "NPC" and both female ones carry "womenNPC". Their copies
        // are named "NPC(Clone)", "女NPC1(Clone)" and so on, which the overworld tests look up.
        男NPC = NPC("NPC", "NPC");
        女NPC1 = NPC("女NPC1", "womenNPC");
        女NPC2 = NPC("女NPC2", "womenNPC");
        // Thirty-one hero prefabs, n = 0 to 30, are registered under their names "Image0" to
        // "Image30", so looking up that name in Resources finds hero n, whose sprite is "HERO
        // (n)".
        for (int n = 0; n < 31; n++) Engine.RegisterPrefab(英雄(n));

        Engine.AddScene("SampleScene", 大地图);
        // "NEW_FN" and "回合+即时" share one builder; the flag picks the round-based variants of the
        // button, fight and detail scripts.
        Engine.AddScene("NEW_FN", () => 战斗(false));
        Engine.AddScene("回合+即时", () => 战斗(true));
        Engine.AddScene("世界遗迹内", 遗迹内);
    }

    static GameObject NPC(string name, string tag) => Engine.Prefab(() =>
    {
        // Placed at (1000, 1000). Engine.Clone keeps the prefab's position when no position is
        // given, so an NPC copy made without one starts far off.
        var g = 物体(name, x: 1000, y: 1000, tag: tag);
        g.AddComponent<NPC_Events>();
        触发圆(g, 5);
        // The NPC's Image sits under its own Canvas child, at the path "NPC(Clone)/Canvas/Image"
        // whose colour the overworld tests read.
        物体("Image", 物体("Canvas", g.transform, ui: true).transform, ui: true).AddComponent<Image>();
        return g;
    });

    static GameObject 英雄(int n) => Engine.Prefab(() =>
    {
        var g = 物体("Image" + n, tag: "友方英雄", layer: 9);
        g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("HERO (" + n + ")");
        g.AddComponent<NavMeshAgent>();
        触发球(g, 0.5f);
        var 技能 = g.AddComponent<技能>();
        技能.攻击特效 = 攻击特效;
        技能.弹幕 = 弹幕;
        技能.图片编号 = n;
        g.AddComponent<检测在哪路>();
        // The stats script 英雄基本移动技能等 goes on the child 攻击距离. That child has its own radius-1
        // trigger sphere, separate from the hero's radius-0.5 sphere.
        var 攻击距离 = 物体("攻击距离", g.transform);
        触发球(攻击距离, 1);
        var 属性 = 攻击距离.AddComponent<英雄基本移动技能等>();
        var canvas = 物体("Canvas", g.transform, y: 1, ui: true).transform;
        属性.生命值条 = 物体("生命值", canvas, ui: true).AddComponent<Slider>();
        物体("Fill", 属性.生命值条.transform, ui: true).AddComponent<Image>();
        属性.法力值条 = 物体("法力值", canvas, ui: true).AddComponent<Slider>();
        // Only the mana slider gets maxValue 100; the health slider keeps the Slider default.
        属性.法力值条.maxValue = 100;
        属性.攻击特效 = 攻击特效;
        // Both effect fields point at the same 攻击特效 prefab.
        属性.攻击特效1 = 攻击特效;
        return g;
    });

    static void 大地图()
    {
        var 相机 = 物体("Main Camera", z: -10);
        相机.AddComponent<Camera>();
        var canvas = 物体("Canvas", ui: true);
        canvas.AddComponent<英雄xml>();
        canvas.AddComponent<JSON存档HERO>();
        var 摇杆 = 物体("摇杆", canvas.transform, ui: true);
        var 玩家摇杆 = 摇杆.AddComponent<Joystick>();
        var 提示 = 文本("提示", canvas.transform, "提示", x: 170, y: 300);
        var level = 文本("LEVEL", canvas.transform);
        var 经验值 = 文本("经验值", canvas.transform);
        var 经验值条 = 物体("经验值条", canvas.transform, ui: true).AddComponent<Slider>();
        var 抽卡间隔 = 文本("抽卡间隔数值", canvas.transform);
        var 招募增长 = 文本("招募值增长速度数值", canvas.transform);
        var 法力 = 文本("每回合法力", canvas.transform);

        // The backpack stays active but starts invisible and unclickable through its CanvasGroup:
        // alpha 0, not interactable, not blocking raycasts. Because it is active, scripts on it
        // such as 收藏 still get Awake and Start. The tests read alpha=1 once it is opened.
        var 背包 = 物体("Panel背包", canvas.transform, ui: true);
        var 背包组 = 背包.AddComponent<CanvasGroup>();
        背包组.alpha = 0;
        背包组.interactable = 背包组.blocksRaycasts = false;
        var 收藏 = 背包.AddComponent<收藏>();
        var 出战 = 物体("出战", 背包.transform, tag: "出战", ui: true);
        // The 15 出战 slots and the 180 gezi slots share the tag 背包格子. The deck tests fill 出战格子0 to
        // 出战格子14 and expect all 15 to be filled before a deck is accepted.
        for (int i = 0; i < 15; i++) 物体("出战格子" + i, 出战.transform, tag: "背包格子", ui: true);
        var content = 物体("Content", 物体("Viewport", 物体("Scroll View", 背包.transform, ui: true).transform, ui: true).transform, ui: true);
        for (int i = 0; i < 180; i++) 物体("gezi" + i, content.transform, tag: "背包格子", ui: true);
        var 属性文本 = 文本("属性信息提示文本", 物体("属性背景", 背包.transform, ui: true).transform);
        var 提示缺少卡牌 = 文本("提示缺少卡牌", 背包.transform, active: false);
        var 收藏确定按钮 = 物体("收藏确定按钮", 背包.transform, active: false, ui: true);
        收藏.收藏确定按钮 = 收藏确定按钮;
        收藏.提示缺少卡牌 = 提示缺少卡牌;
        收藏.出战 = 出战;
        收藏.玩家摇杆 = 摇杆;
        收藏.奖励模板 = 奖励模板;
        收藏.背包 = 背包;

        var 对话面板 = 物体("Panel", canvas.transform, active: false, ui: true);
        var 对话 = 对话面板.AddComponent<DialogSystem>();
        对话.对话文本 = 文本("对话", 对话面板.transform);
        var 询问按钮 = 物体("询问按钮", 对话面板.transform, active: false, ui: true);
        var 告辞对话 = 文本("告辞对话", 对话面板.transform, "告辞", active: false);

        var 按钮 = 物体("UI按钮", canvas.transform, ui: true).AddComponent<UI按钮>();
        // The chained assignment makes one Text object serve both 按钮 and 收藏. 未完成卡组 below is a
        // second object with the same words.
        按钮.提示未完成卡组文本 = 收藏.提示未完成卡组文本 = 文本("提示未完成卡组文本", canvas.transform, "卡组未完成", active: false).gameObject;
        按钮.收藏确定按钮 = 收藏确定按钮;
        按钮.收藏确定进入战斗 = 物体("收藏确定进入战斗", 背包.transform, active: false, ui: true);
        按钮.玩家摇杆 = 摇杆;
        按钮.背包 = 背包;
        按钮.未完成卡组 = 文本("未完成卡组", canvas.transform, "卡组未完成", active: false).gameObject;
        按钮.出战 = 出战;
        // Get is the backpack's 收藏 component, and 收藏背包 is the same object as 背包.
        按钮.Get = 收藏;
        按钮.收藏背包 = 背包;
        按钮.确定退出面板 = 物体("确定退出面板", canvas.transform, active: false, ui: true);
        按钮.属性面板 = 物体("属性面板", canvas.transform, active: false, ui: true);

        var 打开加点 = 物体("技能加点", canvas.transform, ui: true).AddComponent<技能加点>();
        var 加点面板物体 = 物体("英雄技能加点面板", canvas.transform, active: false, ui: true);
        var 加点 = 加点面板物体.AddComponent<技能加点面板>();
        Text 加点文本(string name) => 文本(name, 加点面板物体.transform);
        // Each chained assignment gives the opening button 打开加点 and the panel 加点 the very same
        // objects.
        打开加点.Panel背包 = 加点.Panel背包 = 背包;
        打开加点.英雄技能加点面板 = 加点.英雄技能加点面板 = 加点面板物体;
        打开加点.属性信息提示文本 = 加点.属性信息提示文本 = 属性文本;
        打开加点.Canvas = 加点.Canvas = canvas;
        加点.显示指定英雄技能加点面板按钮 = 物体("显示按钮", 加点面板物体.transform, ui: true);
        加点.英雄头像 = 物体("头像", 加点面板物体.transform, ui: true).AddComponent<Image>();
        加点.英雄名字 = 加点文本("名字");
        加点.英雄技能 = 加点文本("技能");
        加点.英雄攻击力 = 加点文本("攻击力");
        加点.英雄生命值 = 加点文本("生命值");
        加点.英雄移速 = 加点文本("移速");
        加点.英雄攻速 = 加点文本("攻速");
        加点.英雄攻击范围 = 加点文本("攻击范围");
        加点.英雄护甲 = 加点文本("护甲");
        加点.英雄消耗 = 加点文本("消耗");
        加点.英雄生命偷取 = 加点文本("生命偷取");
        加点.总共技能点奖励 = 加点文本("技能点");

        var 出售 = 物体("出售卡牌", canvas.transform, ui: true).AddComponent<出售卡牌>();
        出售.Canvas = canvas;
        出售.Panel背包 = 背包;
        出售.卡牌过少提示 = 文本("卡牌过少提示", canvas.transform, "卡牌过少，不能出售", active: false).gameObject;
        出售.出售面板 = 物体("出售面板", canvas.transform, active: false, ui: true);
        出售.出售英雄图片 = 物体("出售英雄图片", 出售.出售面板.transform, ui: true).AddComponent<Image>();
        出售.总共技能点奖励 = 文本("技能点", 出售.出售面板.transform);

        // The pager's viewport is 1000 wide and its content 6000 wide, holding six pages at x = 0,
        // 1000, …, 5000. With 5000 of scroll travel, page 3 at x = 2000 sits at normalized
        // position 2000 / 5000 = 0.4, where the pager test expects the scroll to settle.
        var 翻页 = 物体("翻页", canvas.transform, y: -300, ui: true);
        ((RectTransform)翻页.transform).sizeDelta = new Vector2(1000, 600);
        var 页面 = 物体("Content", 物体("Viewport", 翻页.transform, ui: true).transform, ui: true);
        ((RectTransform)页面.transform).sizeDelta = new Vector2(6000, 600);
        for (int i = 0; i < 6; i++) 物体("页" + (i + 1), 页面.transform, x: 1000 * i, ui: true);
        翻页.AddComponent<ScrollRect>().content = (RectTransform)页面.transform;
        翻页.AddComponent<翻页>();

        // The world ruin at (120, 90) has a radius-5 2D trigger; walking the player there brings
        // up the ruin prompt in the tests.
        var 遗迹 = 物体("世界遗迹", x: 120, y: 90, tag: "世界遗迹");
        触发圆(遗迹, 5);

        var player = 物体("Player");
        var 控制 = player.AddComponent<Player_Control>();
        player.AddComponent<存档>();
        // The LineRenderer starts disabled and 指向直线 gets the ruin as its target. The path-finding
        // test sees it switched on as a line from the player to (120, 90, 0).
        player.AddComponent<LineRenderer>().enabled = false;
        player.AddComponent<指向直线>().target = 遗迹.transform;
        player.AddComponent<CircleCollider2D>().radius = 1;
        // Four direction children. The walking test checks that only the one matching the last
        // stick direction is shown, such as east after "stick 1 0".
        foreach (var 方向 in new[] { "south", "west", "east", "north" }) 物体(方向, player.transform);
        控制.玩家摇杆 = 玩家摇杆;
        控制.背包 = 背包;
        控制.出战面板 = 出战;
        控制.panel = 对话面板;
        控制.告辞对话 = 告辞对话;
        控制.询问按钮 = 询问按钮;
        控制.LEVELText = level;
        // With both speeds at 1, ten frames of "stick 1 0" move the player from (0, 0, 0) to (10,
        // 0, 0) in the overworld tests.
        控制.Hspeed = 控制.Vspeed = 1;
        控制.tishiText = 提示;
        控制.经验值 = 经验值;
        控制.经验值条 = 经验值条;
        控制.抽卡间隔数值 = 抽卡间隔;
        控制.招募值增长速度数值 = 招募增长;
        控制.每回合法力 = 法力;

        // The spawner gets the three NPC prefabs and the counts; the overworld test finds 3 or 4
        // male copies and 2 of each female one.
        var npc = 物体("newNPC").AddComponent<newNPC>();
        npc.menGameObject = 男NPC;
        npc.women1GameObject = 女NPC1;
        npc.women2GameObject = 女NPC2;
        npc.woMenCount = 2;
        npc.manCountMin = 3;
        npc.manCountMax = 5;
        for (int i = 1; i <= 3; i++) 物体("Tree" + i).AddComponent<Tree_Events>();
    }

    /// <summary>
    /// Builds both battle scenes. When 回合 is true it adds UI按钮1, Fight2 and 显示详细信息1, plus the round
    /// panel 回合UI and the 提示有无英雄 text. When it is false it adds UI按钮, Fight and 显示详细信息.
    /// </summary>
    static void 战斗(bool 回合)
    {
        var canvas = 物体("Canvas", ui: true);
        canvas.AddComponent<英雄xml>();
        var 提示框 = 文本("提示框", canvas.transform);
        var 提示重洗牌 = 文本("提示重洗牌", canvas.transform);
        var 手牌 = 物体("手牌", canvas.transform, ui: true);
        var 牌库 = 物体("备战牌库", canvas.transform, ui: true);
        // The 备战牌库 holds 15 card slots, Image0 to Image14, each with an Image, a 卡牌数值 and a child
        // Text.
        for (int i = 0; i < 15; i++)
        {
            var 卡 = 物体("Image" + i, 牌库.transform, ui: true);
            卡.AddComponent<Image>();
            卡.AddComponent<卡牌数值>();
            文本("Text", 卡.transform);
        }
        var 坟场 = 物体("卡牌坟场", canvas.transform, ui: true);
        var 结算 = 物体("失败胜利结算面板", canvas.transform, active: false, ui: true);
        var 胜利 = 物体("胜利", 结算.transform, active: false, ui: true);
        var 奖励 = 胜利.AddComponent<胜利奖励>();
        奖励.品质提示 = 文本("品质提示", 胜利.transform);
        奖励.技能点奖励品质提示文本 = 文本("技能点奖励品质提示文本", 胜利.transform);
        文本("失败", 结算.transform, "失败", active: false);
        奖励.奖励图片 = 物体("奖励图片", 结算.transform, ui: true).AddComponent<Image>();
        var 招募值条 = 物体("招募值条", canvas.transform, ui: true).AddComponent<Slider>();
        招募值条.maxValue = 10;
        var 招募数值 = 文本("招募数值", canvas.transform);
        var 按钮物体 = 物体("UI按钮", canvas.transform, ui: true);
        // The cast to UI按钮1 below holds only because the same 回合 flag chose UI按钮1 here. 胜利画面 is
        // set through the shared variable in both modes.
        var 按钮 = 回合 ? 按钮物体.AddComponent<UI按钮1>() : 按钮物体.AddComponent<UI按钮>();
        按钮.胜利画面 = 胜利;
        物体("快捷键", canvas.transform).AddComponent<快捷键>().战场属性信息提示文本 = 提示框;
        var 爆率提示 = 文本("当前爆率提示", canvas.transform);
        // Stays null in real-time mode; it is handed to Fight2 only when 回合 is true.
        GameObject 回合UI = null;
        if (回合)
        {
            ((UI按钮1)按钮).提示有无英雄 = 文本("提示有无英雄", canvas.transform, "场上没有英雄，请先放置英雄", active: false).gameObject;
            回合UI = 物体("回合UI", canvas.transform, active: false, ui: true);
            文本("Text", 回合UI.transform, "新回合：放置英雄后点击继续");
        }

        var 相机物体 = 物体("Main Camera", z: -10);
        var 相机 = 相机物体.AddComponent<Camera>();
        Fight_父类 fight = 回合 ? 相机物体.AddComponent<Fight2>() : 相机物体.AddComponent<Fight>();
        fight.提示框 = 提示框;
        fight.提示重洗牌 = 提示重洗牌;
        fight.招募值条 = 招募值条;
        fight.招募数值 = 招募数值;
        fight.WorldCamera = 相机;
        fight.备战牌库 = 牌库;
        fight.手牌 = 手牌;
        fight.坟场 = 坟场;
        fight.胜利失败显示 = 结算;
        if (回合) ((Fight2)fight).回合UI = 回合UI;
        (回合 ? 相机物体.AddComponent<显示详细信息1>() : 相机物体.AddComponent<显示详细信息>()).WorldCamera = 相机;
        物体("当前爆率").AddComponent<当前爆率>().当前爆率提示 = 爆率提示;

        // There are three lanes, and y = 20 − 10n gives 10, 0 and −10. Each lane gets a friendly
        // tower at x = −17 and an enemy tower at x = 17. It also gets a friendly zone at x = −10
        // on layer 7 and an enemy zone at x = 10, each tagged with its own name. An enemy spawn
        // point sits 6 units right of the enemy zone's centre.
        for (int n = 1; n <= 3; n++)
        {
            float y = 20 - 10 * n;
            塔("塔" + n, -17, y);
            塔("敌塔" + n, 17, y);
            区域(物体("战斗区域" + n, x: -10, y: y, tag: "战斗区域" + n, layer: 7));
            var 敌方区域 = 物体("敌方战斗区域" + n, x: 10, y: y, tag: "敌方战斗区域" + n);
            区域(敌方区域);
            物体("敌人出生点" + n, 敌方区域.transform, x: 6);
        }
    }

    static void 区域(GameObject g)
    {
        var box = g.AddComponent<BoxCollider>();
        // An 18 × 6 box centred at x = ±10 spans x from −19 to −1, or from 1 to 19. The two zones
        // of a lane therefore leave a gap of 2, and the towers at ±17 stand inside them.
        box.size = new Vector3(18, 6, 2);
        box.isTrigger = true;
    }

    static void 塔(string name, float x, float y)
    {
        // A tower's tag equals its name, such as "敌塔2".
        var 塔 = 物体(name, x: x, y: y, tag: name);
        塔.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        var 攻击距离 = 物体("攻击距离", 塔.transform);
        触发球(攻击距离, 4);
        var 属性 = 攻击距离.AddComponent<塔基本移动技能等>();
        属性.生命值条 = 物体("生命值", 物体("Canvas", 塔.transform, ui: true).transform, ui: true).AddComponent<Slider>();
        属性.攻击特效 = 攻击特效;
    }

    static void 遗迹内()
    {
        物体("Main Camera", z: -10).AddComponent<Camera>();
        var canvas = 物体("Canvas", ui: true);
        var 按钮 = 物体("UI按钮", canvas.transform, ui: true).AddComponent<UI按钮>();
        按钮.胜利画面 = 物体("胜利", canvas.transform, active: false, ui: true);
        文本("标题", canvas.transform, "世界遗迹");
    }

    /// <summary>
    /// Makes an object with a plain Transform, or with a RectTransform when ui is true. The
    /// position is local to the parent, or world for a root. The defaults are tag "Untagged" and
    /// layer 0. The active state is applied after tag and layer; callers add components after it
    /// returns.
    /// </summary>
    static GameObject 物体(string name, Transform parent = null, float x = 0, float y = 0, float z = 0,
        string tag = "Untagged", int layer = 0, bool active = true, bool ui = false)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        g.tag = tag;
        g.layer = layer;
        g.SetActive(active);
        return g;
    }

    static Text 文本(string name, Transform parent, string text = "", bool active = true, float x = 0, float y = 0)
    {
        // 文本 always makes a UI object with a Text component. The text defaults to "", so labels
        // such as LEVEL stay empty until a script writes them.
        var t = 物体(name, parent, x, y, active: active, ui: true).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static void 触发球(GameObject g, float radius)
    {
        var s = g.AddComponent<SphereCollider>();
        s.radius = radius;
        s.isTrigger = true;
    }

    static void 触发圆(GameObject g, float radius)
    {
        var c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = true;
    }
}
