using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the game, as `dotnet run --project example` gives: its own save folder, a fixed seed,
// and the scripts' static fields back at their start values. Commands are typed as a player would.
public class 游戏 : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps each test's saves apart.
    /// </summary>
    public readonly string 存档目录 = Path.Combine(Path.GetTempPath(), "卡牌测试", Guid.NewGuid().ToString("N"));
    readonly StringWriter 输出 = new StringWriter();
    主机 主机;

    public 游戏(int seed = 1)
    {
        // Invariant culture makes '.' the decimal point both in printed positions and in
        // float.Parse.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.persistentDataPath = 存档目录;
        重启(seed);
    }

    // Starting the program again: the save folder stays.
    public void 重启(int seed = 1)
    {
        // Every static field that is neither const nor readonly goes to zero or null, so nothing
        // leaks between starts; readonly statics keep their values.
        foreach (var type in typeof(Player_Control).Assembly.GetTypes())
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        // Seeding before the host starts fixes NPC levels, shuffles and drops.
        UnityEngine.Random.InitState(seed);
        主机 = new 主机(输出);
    }

    // Types the commands; returns what the host printed for them.
    public string 输入(params string[] 命令)
    {
        // Only text printed after this point is returned.
        int start = 输出.GetStringBuilder().Length;
        foreach (var c in 命令) 主机.执行(c);
        return 输出.ToString().Substring(start);
    }

    public string 全部输出 => 输出.ToString();

    /// <summary>
    /// A path that matches nothing gives an empty array.
    /// </summary>
    public string[] 显示(string path) => 输入("show \"" + path + "\"").Split('\n', StringSplitOptions.RemoveEmptyEntries);

    public Vector3 位置(string path, int 第几个 = 0)
    {
        var m = Regex.Match(显示(path)[第几个], @"position=\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
        return new Vector3(float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value), float.Parse(m.Groups[3].Value));
    }

    /// <summary>
    /// Indexing [0] throws when nothing is shown, so the object must exist.
    /// </summary>
    public bool 显示中(string path) => 显示(path)[0].Contains("active=True");

    public string 文本(string path) => 主机.找(path).GetComponent<Text>().text;

    public float 数值(string path) => 主机.找(path).GetComponent<Slider>().value;

    public string[] 子物体(string path)
    {
        var t = 主机.找(path).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).ToArray();
    }

    // Walks with the stick along x, then along y, to the point.
    public string 走到(float x, float y)
    {
        var p = 位置("Player");
        // From (0.4, 0) to (3, -2): dx 3, dy -2 gives stick 1 0, wait 3, stick 0 -1, wait 2.
        int dx = (int)MathF.Round(x - p.x), dy = (int)MathF.Round(y - p.y);
        return 输入($"stick {Math.Sign(dx)} 0", $"wait {Math.Abs(dx)}", $"stick 0 {Math.Sign(dy)}", $"wait {Math.Abs(dy)}", "stick 0 0", "wait 1");
    }

    // Opens the bag, moves cards 0…n-1 into the deck slots and confirms.
    public string 组卡组(int 张数 = 15)
    {
        var 命令 = new[] { "press Canvas/UI按钮 打开收藏面板" }
            .Concat(Enumerable.Range(0, 张数).Select(i => $"drag Image{i} 出战格子{i}"))
            .Append("press Canvas/Panel背包 确定阵容");
        return 输入(命令.ToArray());
    }

    // With a full deck, walks onto the NPC and enters its battle.
    public string 进入战斗(string npc, int 第几个)
    {
        组卡组();
        var p = 位置(npc, 第几个);
        走到(p.x, p.y);
        return 输入("press Player E按钮", "press Canvas/UI按钮 进入交战界面");
    }

    // Plays as a player would: every six seconds chooses the first card in hand and places it on the first
    // lane whose enemy tower still stands, until the battle ends.
    public bool 打到结束(int 回合上限 = 60, bool 回合制 = false)
    {
        for (int r = 0; r < 回合上限; r++)
        {
            if (显示中("Canvas/失败胜利结算面板")) return true;
            // First throws when no enemy tower stands, which is why the panel is checked before
            // it.
            int 路 = Enumerable.Range(1, 3).First(n => 显示("敌塔" + n).Length > 0);
            // Lane n is tapped at y = 20 - 10n: lane 1 at 10, lane 2 at 0, lane 3 at -10.
            输入("wait 300", "key 1", "tap -5 " + (20 - 10 * 路));
            if (回合制) 输入("press Canvas/UI按钮 时间恢复");
        }
        return false;
    }

    public void Dispose()
    {
        // The path is pointed away before deleting; an IOException leaves the folder behind.
        Application.persistentDataPath = Path.GetTempPath();
        try { Directory.Delete(存档目录, true); } catch (IOException) { }
    }
}
