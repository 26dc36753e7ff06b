/*
 * Drives the scene from a line-based command loop. The constructor resets Engine, sends its log
 * and scene-load notices to the output, calls 场景.注册 and loads SampleScene. Each 执行 call splits a
 * line into words, with quoted text kept whole, and dispatches it through 命令. It then runs 开场 and
 * 报告文本 in that order, so a newly loaded scene gets its first frame before its texts are compared.
 * The SceneLoaded callback and 开场 share the 新场景 flag, and 已显示 keeps the last text printed for each
 * Text so that only changes are reported. Pointer commands build PointerEventData by hand for the
 * handlers found by 处理者, and 试 logs any exception a script throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Does Unity's part: opens SampleScene, runs frames and hands the player's commands to the scripts;
// prints Debug.Log lines, "scene: NAME" on each load, and after each command every Text whose text changed.
public class 主机
{
    readonly TextWriter 输出;
    /// <summary>
    /// Last text printed for each Text component, so that 报告文本 prints only texts that changed.
    /// </summary>
    readonly Dictionary<Text, string> 已显示 = new Dictionary<Text, string>();
    /// <summary>
    /// Set by the SceneLoaded callback and cleared by 开场, which runs one frame for each load it
    /// sees.
    /// </summary>
    bool 新场景;

    public 主机(TextWriter 输出)
    {
        this.输出 = 输出;
        Engine.Reset();
        Engine.Log = 输出.WriteLine;
        Engine.SceneLoaded = name =>
        {
            输出.WriteLine("scene: " + name);
            新场景 = true;
        };
        场景.注册();
        Engine.LoadScene("SampleScene");
        // If the load raised SceneLoaded, the first frame runs here, so the first report already
        // shows texts set by Start methods.
        开场();
        // 已显示 is still empty here, so every Text with non-empty text is printed once.
        报告文本();
    }

    public void 执行(string line)
    {
        // Group 1 holds the inside of a quoted word, without its quotes. For example, press
        // "Canvas/Panel A" Open gives press, Canvas/Panel A and Open.
        var args = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        if (args.Count == 0) return;
        // The words after the command, joined by single spaces, so show Canvas/My   Panel looks
        // for "Canvas/My Panel".
        string rest = string.Join(" ", args.Skip(1));
        // A missing word makes the List indexer throw ArgumentOutOfRangeException, which is an
        // ArgumentException. A bad number throws FormatException, and a path that finds nothing
        // leads to a NullReferenceException. Each of these prints "cannot do" instead of ending
        // the loop.
        try { 命令(args, rest); }
        catch (Exception e) when (e is FormatException or ArgumentException or NullReferenceException)
        {
            输出.WriteLine("cannot do: " + line);
        }
        // Runs even after a failed command, so a load requested before the failure still gets its
        // first frame and is reported.
        开场();
        报告文本();
    }

    void 命令(List<string> args, string rest)
    {
        switch (args[0])
        {
            case "wait":
                // Runs at most N frames and stops early once the engine stops running; 0 or a
                // negative count runs none.
                for (int i = int.Parse(args[1]); i > 0 && Engine.Running; i--) Engine.Frame();
                break;
            case "stick":
                // Sets both axes on every Joystick found but runs no frame, so scripts read the
                // new values only on the next frame a later command runs.
                foreach (var 摇杆 in Engine.SceneObjects(false).Select(g => g.GetComponent<Joystick>()).Where(j => j != null))
                {
                    摇杆.Horizontal = float.Parse(args[1]);
                    摇杆.Vertical = float.Parse(args[2]);
                }
                break;
            case "key":
                // One frame runs right away, so GetKeyDown sees the key during that frame.
                Input.PressKey(args[1]);
                Engine.Frame();
                break;
            case "hold":
            case "release":
                // Only changes the held set; scripts see it through GetKey on the frames that
                // later commands run.
                Input.HoldKey(args[1], args[0] == "hold");
                break;
            case "tap":
                Input.Pointer(new Vector3(float.Parse(args[1]), float.Parse(args[2]), 0), true);
                Engine.Frame();
                break;
            case "press":
                // The last word is the method name and the words between it and the command form
                // the path. For example, press Canvas/Panel 背包 Close gives path "Canvas/Panel 背包"
                // and method Close. The call is made from within Engine.Frame.
                Engine.Frame(() => 按下(string.Join(" ", args.Skip(1).SkipLast(1)), args.Last()));
                break;
            case "drag":
                拖动(找(args[1]), 找(args[2]));
                Engine.Frame();
                break;
            case "hover":
                // The event's raycast target is what the pointer would hit over the object, so a
                // card's handler sees its picture. Only OnPointerEnter is sent.
                var 物体 = 命中(找(rest));
                var 事件 = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = 物体 } };
                foreach (var h in 处理者<IPointerEnterHandler>(物体)) 试(() => h.OnPointerEnter(事件));
                Engine.Frame();
                break;
            case "show":
                // Lists every object that matches the path, including inactive ones.
                foreach (var g in 全部(rest)) 输出.WriteLine(描述(g));
                break;
            case "quit":
                // Requests the quit, then runs one frame so that the engine can act on it; the
                // read loop ends once Engine.Running is false.
                Application.Quit();
                Engine.Frame();
                break;
            default:
                输出.WriteLine("unknown command: " + args[0]);
                break;
        }
    }

    // A scene just loaded gets its first frame (its Starts), as the player sees it.
    void 开场()
    {
        // The flag is cleared before the frame, so a scene loaded during that frame sets it again
        // and gets its own first frame on the next pass.
        while (新场景 && Engine.Running)
        {
            新场景 = false;
            Engine.Frame();
        }
    }

    // A UI button: the public method on the object's component that has it.
    void 按下(string path, string method)
    {
        var g = 找(path);
        if (g == null || !g.activeInHierarchy) { 输出.WriteLine("no active object " + path); return; }
        // Picks the first component in component order that has a public parameterless method with
        // that name.
        var c = g.GetComponents<Component>().FirstOrDefault(x => x.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (c == null) { 输出.WriteLine("no method " + method + " on " + path); return; }
        // Reflection wraps the method's exception in TargetInvocationException, and 试 unwraps it
        // before logging.
        试(() => c.GetType().GetMethod(method, Type.EmptyTypes).Invoke(c, null));
    }

    // OnBeginDrag, OnDrag, OnEndDrag, with the target under the pointer at its position.
    void 拖动(GameObject 卡, GameObject 目标)
    {
        var 起点 = 卡.transform.position;
        var 终点 = 目标.transform.position;
        // The pointer moves to the drop point with no click, so scripts that read
        // Input.mousePosition during the drag see the target's position.
        Input.Pointer(终点, false);
        // The delta covers the whole move in one step, in x and y only. A card at (100,50) dropped
        // on a target at (300,50) gives a delta of (200,0).
        var 事件 = new PointerEventData
        {
            pointerCurrentRaycast = new RaycastResult { gameObject = 卡 },
            position = new Vector2(终点.x, 终点.y),
            delta = new Vector2(终点.x - 起点.x, 终点.y - 起点.y)
        };
        foreach (var h in 处理者<IBeginDragHandler>(卡)) 试(() => h.OnBeginDrag(事件));
        // Switching the raycast target after OnBeginDrag lets OnDrag and OnEndDrag see what lies
        // under the drop point, while OnBeginDrag still sees the card.
        事件.pointerCurrentRaycast = new RaycastResult { gameObject = 命中(目标) };
        foreach (var h in 处理者<IDragHandler>(卡)) 试(() => h.OnDrag(事件));
        foreach (var h in 处理者<IEndDragHandler>(卡)) 试(() => h.OnEndDrag(事件));
    }

    // What the pointer hits over an object, as Unity's raycaster does: over a card (物品模板), or a slot holding
    // one, the card's picture in front; else the object itself.
    static GameObject 命中(GameObject g)
    {
        var t = g?.transform;
        // A slot with children is replaced by its first child, and that child is tested for the
        // card tag next.
        if (t != null && t.tag == "背包格子" && t.childCount > 0) t = t.GetChild(0);
        // Last() takes the last active Image in the card's subtree, in hierarchy order.
        return t != null && t.tag == "物品模板" ? t.GetComponentsInChildren<Image>().Last().gameObject : g;
    }

    // The handlers on the nearest object, itself or a parent, that has one.
    static List<T> 处理者<T>(GameObject g)
    {
        // Walks up from the object and stops at the first level that has any handler of type T, so
        // handlers further up get nothing; a null object gives an empty list.
        for (var t = g?.transform; t != null; t = t.parent)
        {
            var list = t.gameObject.GetComponents<T>().ToList();
            if (list.Count > 0) return list;
        }
        return new List<T>();
    }

    void 试(Action action)
    {
        // The exception is logged and not rethrown, so the next handler and the rest of the
        // command still run.
        try { action(); }
        catch (Exception e) { Engine.LogException(e is System.Reflection.TargetInvocationException ? e.InnerException : e); }
    }

    public static GameObject 找(string path) => 全部(path).FirstOrDefault();

    // A path from a root, or from any object of that name; inactive objects too.
    static IEnumerable<GameObject> 全部(string path)
    {
        // The path splits only at its first slash. For example, Canvas/Panel/Button gives Canvas,
        // then Panel/Button, which Transform.Find resolves.
        var parts = path.Split('/', 2);
        var starts = Engine.SceneObjects(true).Where(g => g.name == parts[0]).ToList();
        // When a root has that name, objects of the same name lower down are ignored; when none
        // does, each of them can start the path.
        if (starts.Any(g => g.transform.parent == null)) starts = starts.Where(g => g.transform.parent == null).ToList();
        return starts.Select(g => parts.Length == 1 ? g.transform : g.transform.Find(parts[1])).Where(t => t != null).Select(t => t.gameObject);
    }

    static string 路径(GameObject g) => g.transform.parent == null ? g.name : 路径(g.transform.parent.gameObject) + "/" + g.name;

    static string 描述(GameObject g)
    {
        var s = 路径(g) + ": active=" + g.activeInHierarchy + (g.tag == "Untagged" ? "" : " tag=" + g.tag) + " position=" + g.transform.position;
        foreach (var c in g.GetComponents<Component>())
            s += c switch
            {
                Text t => " text=" + t.text,
                Image i => " sprite=" + (i.sprite == null ? "none" : i.sprite.name) + " color=" + i.color,
                SpriteRenderer r => " sprite=" + r.sprite?.name,
                Slider sl => " value=" + sl.value + "/" + sl.maxValue,
                CanvasGroup cg => " alpha=" + cg.alpha,
                ScrollRect sr => " scroll=" + sr.horizontalNormalizedPosition,
                LineRenderer lr => " line=" + lr.enabled + " " + lr.GetPosition(0) + "->" + lr.GetPosition(1),
                _ => ""
            };
        if (g.transform.childCount > 0)
            s += " children=[" + string.Join(", ", Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).name)) + "]";
        return s;
    }

    void 报告文本()
    {
        // Drops entries whose Text has been destroyed, since these compare equal to null.
        foreach (var t in 已显示.Keys.Where(t => t == null).ToList()) 已显示.Remove(t);
        foreach (var t in Engine.SceneObjects(false).SelectMany(g => g.GetComponents<Text>()))
        {
            bool known = 已显示.TryGetValue(t, out var old);
            // A Text seen for the first time is printed only when its text is non-empty; a known
            // one is printed on any change, including a change to empty.
            if (known ? old != t.text : !string.IsNullOrEmpty(t.text)) 输出.WriteLine(路径(t.gameObject) + " = " + t.text);
            已显示[t] = t.text;
        }
    }
}
