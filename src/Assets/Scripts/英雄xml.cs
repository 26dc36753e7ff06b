/*
 * Keeps a per-player XML hero collection in persistentDataPath/英雄收藏xml.xml, seeded from
 * StreamingAssets. Its root <a> holds one <e> element per hero, whose children (id, 名字, stats, 品质,
 * 父物体 and others) are plain text. Start must run first: it copies the seed file if needed and sets
 * filePath, which every other method uses. The query and update methods each reload the whole
 * file, most of them find <e> elements by the text of their id child, and writers save the whole
 * document back. Results come back as return values or are left in public fields such as
 * nodeList1, 新节点尾数加一, array and 当前英雄属性.
 */
using UnityEngine;
using System.IO;
using System;
using System.Xml;

public class 英雄xml : MonoBehaviour
{
    [HideInInspector]
    public string 招募消耗;
    [HideInInspector]
    public string 攻击力;
    [HideInInspector]
    public string 生命值;
    [HideInInspector]
    public string 移速;
    [HideInInspector]
    public string 攻击范围;
    [HideInInspector]
    public string 攻速;
    [HideInInspector]
    public string 售价;
    [HideInInspector]
    public string 技能名称;
    [HideInInspector]
    public string 品质;
    [HideInInspector]
    public string 名字;
    [HideInInspector]
    public string 生命偷取;


    /// <summary>
    /// Filled by 检索XML英雄名字 with indexes into the 敌方数据 JSON array; Start gives it 180 slots.
    /// </summary>
    public int[] array;

    private string filePath;
    /// <summary>
    /// Child count of &lt;a&gt;, set by 长度.
    /// </summary>
    public int nodeList1;
    /// <summary>
    /// Number of entries written to array by the latest 检索XML英雄名字 call.
    /// </summary>
    int z;
    /// <summary>
    /// Shared result buffer of 读取英雄信息; Start gives it 10 slots.
    /// </summary>
    public string[] 当前英雄属性;
    public bool 开关;
    public string 父物体;
    public string 爷物体;


    string pathDB;
    /// <summary>
    /// Cleared by InitDataFile when the seed file cannot be obtained.
    /// </summary>
    bool CanExQuery;

    //创建英雄收藏xml文档
    //三个操作 add 添加      update更新   delete删除


    public int 新节点尾数加一;

    // Start is called before the first frame update
    void Start()
    {
        // InitDataFile puts the file in place before filePath points at it; both name the same
        // path.
        InitDataFile("英雄收藏xml.xml");
        filePath = Application.persistentDataPath + "/英雄收藏xml.xml";
        开关 = true;
        array = new int[180];
        当前英雄属性 = new string[10];

    }

    //修改xml  父物体
    public void UpDateXml(string id, string 父物体)
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            // With a null XmlResolver, external entities and DTDs named in the file are not
            // fetched; every loader below does the same.
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            // Every <e> whose id matches gets the new 父物体, and the file is rewritten even when
            // none matched.
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == id)
                {
                    childNodeList[i].SelectSingleNode("父物体").InnerText = 父物体;
                }
            }
            xmldoc.Save(filePath);
        }

    }

    //添加节点
    public void AddXml(string id, string 名字, string 攻击力, string 生命值, string 移速, string 攻速, string 攻击范围, string 技能类别描述, string 品质
        , string 售价, string 消耗, string 护甲, string 生命偷取)
    {
        // Nothing is added when the file is absent. The id is not checked against existing ones;
        // 检索XML and 新节点名字 exist for that.
        if (File.Exists(filePath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);
            XmlNode node1 = xmlDoc.SelectSingleNode("a");

            // Children are written in a fixed order. 父物体 starts empty and no 爷物体 child is created,
            // which 读爷物体 tolerates.
            XmlElement node2 = xmlDoc.CreateElement("e");

            XmlElement uid = xmlDoc.CreateElement("id");//数据库id
            uid.InnerText = id;
            node2.AppendChild(uid);

            XmlElement name = xmlDoc.CreateElement("名字");
            name.InnerText = 名字;
            node2.AppendChild(name);

            XmlElement 攻击力节点 = xmlDoc.CreateElement("攻击力");
            攻击力节点.InnerText = 攻击力;//数据库属性
            node2.AppendChild(攻击力节点);

            XmlElement 生命值节点 = xmlDoc.CreateElement("生命值");
            生命值节点.InnerText = 生命值;//数据库属性
            node2.AppendChild(生命值节点);

            XmlElement 移速节点 = xmlDoc.CreateElement("移速");
            移速节点.InnerText = 移速;//数据库属性
            node2.AppendChild(移速节点);

            XmlElement 攻速节点 = xmlDoc.CreateElement("攻速");
            攻速节点.InnerText = 攻速;//数据库属性
            node2.AppendChild(攻速节点);

            XmlElement 攻击范围节点 = xmlDoc.CreateElement("攻击范围");
            攻击范围节点.InnerText = 攻击范围;//数据库属性
            node2.AppendChild(攻击范围节点);

            XmlElement 技能类别描述节点 = xmlDoc.CreateElement("技能类别描述");
            技能类别描述节点.InnerText = 技能类别描述;//数据库属性
            node2.AppendChild(技能类别描述节点);

            XmlElement 品质节点 = xmlDoc.CreateElement("品质");
            品质节点.InnerText = 品质;//数据库属性
            node2.AppendChild(品质节点);

            XmlElement 售价节点 = xmlDoc.CreateElement("售价");
            售价节点.InnerText = 售价;//数据库属性
            node2.AppendChild(售价节点);

            XmlElement 消耗节点 = xmlDoc.CreateElement("消耗");
            消耗节点.InnerText = 消耗;//数据库属性
            node2.AppendChild(消耗节点);

            XmlElement 护甲节点 = xmlDoc.CreateElement("护甲");
            护甲节点.InnerText = 护甲;//数据库属性
            node2.AppendChild(护甲节点);

            XmlElement 父物体节点 = xmlDoc.CreateElement("父物体");
            父物体节点.InnerText = "";//数据库属性
            node2.AppendChild(父物体节点);

            XmlElement 生命偷取节点 = xmlDoc.CreateElement("生命偷取");
            生命偷取节点.InnerText = 生命偷取;//数据库属性

            node2.AppendChild(生命偷取节点);

            node1.AppendChild(node2);//添加节点
            xmlDoc.AppendChild(node1);//添加
            xmlDoc.Save(filePath);//键入文件位置
            Debug.Log("AddXml OK!");
        }
    }

    /// <summary>
    /// Overwrites seven stats of every &lt;e&gt; with a matching id, using float.ToString under the
    /// current culture. A matching element must have all seven children, including 护甲 and 生命偷取.
    /// </summary>
    public void 技能UpDateXml(string id, float 攻击力, float 生命值, float 攻速, float 移速, float 攻击范围, float 护甲, float 生命偷取)
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == id)
                {
                    childNodeList[i].SelectSingleNode("攻击力").InnerText = 攻击力.ToString();
                    childNodeList[i].SelectSingleNode("生命值").InnerText = 生命值.ToString();
                    childNodeList[i].SelectSingleNode("攻速").InnerText = 攻速.ToString();
                    childNodeList[i].SelectSingleNode("移速").InnerText = 移速.ToString();
                    childNodeList[i].SelectSingleNode("攻击范围").InnerText = 攻击范围.ToString();
                    childNodeList[i].SelectSingleNode("护甲").InnerText = 护甲.ToString();
                    childNodeList[i].SelectSingleNode("生命偷取").InnerText = 生命偷取.ToString();
                }
            }
            xmldoc.Save(filePath);
        }
    }

    //检索节点
    public void 长度()
    {
        //检索节点

        XmlDocument xmldoc = new XmlDocument();
        xmldoc.XmlResolver = null;
        // There is no File.Exists check here, so a missing file surfaces as the exception thrown
        // by Load.
        xmldoc.Load(filePath);
        XmlNode totalNodeList = xmldoc.SelectSingleNode("a");
        nodeList1 = totalNodeList.ChildNodes.Count;
    }

    //创造新节点名字
    public void 新节点名字()
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);


            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点

            // The next id is the last element's id plus one, or 0 for an empty list; with ids 0,
            // 1, 5 in document order it gives 6. This relies on the last element carrying the
            // largest id, and a non-numeric id makes int.Parse throw.
            新节点尾数加一 = childNodeList.Count == 0 ? 0 : int.Parse(childNodeList[childNodeList.Count - 1].SelectSingleNode("id").InnerText) + 1;
        }
    }

    //3.删除节点

    public void DeleteXml(string id)
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNode totalNodeList = xmldoc.SelectSingleNode("a");
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            // Stops at the first match, so only one element is removed and the live node list is
            // not walked further after it changed. The file is saved only when something was
            // removed.
            foreach (XmlNode xl1 in childNodeList)
            {
                if (xl1.SelectSingleNode("id").InnerText == id)
                {
                    totalNodeList.RemoveChild(xl1);
                    Debug.Log(id + "deleteXml OK!");
                    xmldoc.Save(filePath);
                    break;
                }

            }

            // Logged whether or not an element was removed.
            Debug.Log("deleteXml OK!");
        }
    }



    //检索xml ID是否已经在文档中

    public string 检索XML(string uid)
    {
        // Returns the id back when found, and "-1" when it is absent or the file is missing.
        if (File.Exists(filePath))
        {

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == uid)
                {
                    return uid;
                }
            }

        }
        return "-1";

    }

    public string[] 读取xml属性(int id)
    {
        // A fresh array on each call, in slot order 消耗, 名字, 攻击力, 生命值, 移速, 攻速, 攻击范围, 技能类别描述, 品质,
        // 售价, 护甲, 生命偷取. Slots stay null when nothing matches, and when several elements match the
        // last one wins.
        string[] text = new string[12];
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == id.ToString())
                {
                    text[0] = childNodeList[i].SelectSingleNode("消耗").InnerText;
                    text[1] = childNodeList[i].SelectSingleNode("名字").InnerText;
                    text[2] = childNodeList[i].SelectSingleNode("攻击力").InnerText;
                    text[3] = childNodeList[i].SelectSingleNode("生命值").InnerText;
                    text[4] = childNodeList[i].SelectSingleNode("移速").InnerText;
                    text[5] = childNodeList[i].SelectSingleNode("攻速").InnerText;
                    text[6] = childNodeList[i].SelectSingleNode("攻击范围").InnerText;
                    text[7] = childNodeList[i].SelectSingleNode("技能类别描述").InnerText;
                    text[8] = childNodeList[i].SelectSingleNode("品质").InnerText;
                    text[9] = childNodeList[i].SelectSingleNode("售价").InnerText;
                    text[10] = childNodeList[i].SelectSingleNode("护甲").InnerText;
                    text[11] = childNodeList[i].SelectSingleNode("生命偷取").InnerText;
                }
            }
        }
        return text;
    }

    public string 读父物体(string id)
    {
        string text = "";
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                // Returns the first match's 父物体, and "" when no element matches or the file is
                // missing.
                if (childNodeList[i].SelectSingleNode("id").InnerText == id)
                {
                    return childNodeList[i].SelectSingleNode("父物体").InnerText;
                }
            }
        }
        return text;
    }


    public string 读爷物体(string id)
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == id)
                {
                    return childNodeList[i].SelectSingleNode("爷物体")?.InnerText ?? "";//AddXml和初始收藏都不写爷物体，没有时为空
                }
            }
        }
        return "";
    }

    public void 检索XML英雄名字()
    {
        var json = (TextAsset)Resources.Load("敌方数据");
        // z restarts at 0 on each call, but slots of array beyond the new z keep values from
        // earlier calls.
        z = 0;
        Newtonsoft.Json.Linq.JArray 英雄数据 = Newtonsoft.Json.Linq.JArray.Parse(json.text);

        if (File.Exists(filePath))
        {

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                // For each saved element, every JSON entry with the same 名字 is recorded, so a name
                // listed twice in 敌方数据 adds two indexes. Across all elements at most 180 fit in
                // array.
                for (int a = 0; a < 英雄数据.Count; a++)
                {
                    if (childNodeList[i].SelectSingleNode("名字").InnerText == (string)英雄数据[a]["名字"])
                    {
                        array[z] = a;
                        z++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes into the shared 当前英雄属性 and returns that same instance, so earlier holders of it see
    /// it change. Only slots 0 to 9 are set, with no 护甲 or 生命偷取, and when nothing matches the
    /// previous values remain.
    /// </summary>
    public string[] 读取英雄信息(int id)
    {
        if (File.Exists(filePath))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filePath);
            XmlNodeList childNodeList = xmldoc.SelectSingleNode("a").ChildNodes; //读取节点
            for (int i = 0; i < childNodeList.Count; i++)
            {
                if (childNodeList[i].SelectSingleNode("id").InnerText == id.ToString())
                {
                    当前英雄属性[0] = childNodeList[i].SelectSingleNode("消耗").InnerText;
                    当前英雄属性[1] = childNodeList[i].SelectSingleNode("名字").InnerText;
                    当前英雄属性[2] = childNodeList[i].SelectSingleNode("攻击力").InnerText;
                    当前英雄属性[3] = childNodeList[i].SelectSingleNode("生命值").InnerText;
                    当前英雄属性[4] = childNodeList[i].SelectSingleNode("移速").InnerText;
                    当前英雄属性[5] = childNodeList[i].SelectSingleNode("攻速").InnerText;
                    当前英雄属性[6] = childNodeList[i].SelectSingleNode("攻击范围").InnerText;
                    当前英雄属性[7] = childNodeList[i].SelectSingleNode("技能类别描述").InnerText;
                    当前英雄属性[8] = childNodeList[i].SelectSingleNode("品质").InnerText;
                    当前英雄属性[9] = childNodeList[i].SelectSingleNode("售价").InnerText;

                }
            }
        }
        return 当前英雄属性;
    }

    private void InitDataFile(string dbName)
    {
        //把DB复制到persistentDataPath
        pathDB = Path.Combine(Application.persistentDataPath, dbName);
        string streamingPath = Path.Combine(Application.streamingAssetsPath, dbName);
        // Copies when the persistent file is missing or the StreamingAssets copy is newer. On
        // Android the streaming path is a URL inside the package that System.IO cannot see, and
        // File.GetLastWriteTimeUtc returns its earliest-time value for a missing path. There the
        // copy therefore only happens when the persistent file is missing.
        if (!File.Exists(pathDB) || File.GetLastWriteTimeUtc(streamingPath) > File.GetLastWriteTimeUtc(pathDB))
        {
            // Paths containing "://" are read through WWW, and the empty while loop blocks the
            // main thread until the download finishes.
            if (streamingPath.Contains("://"))
            {//Android平台要特殊处理，www读取android路径内文件
                var www = new WWW(streamingPath);
                while (!www.isDone);
                if (string.IsNullOrEmpty(www.error))
                    File.WriteAllBytes(pathDB, www.bytes);
                else
                {
                    // On a download error nothing is written, so any existing persistent file
                    // stays as it was.
                    CanExQuery = false;
                    return;
                }
            }
            else if (File.Exists(streamingPath))
                File.Copy(streamingPath, pathDB, true);
            else
            {
                // No seed file exists, so nothing is copied and later loads depend on a persistent
                // file already being there.
                CanExQuery = false;
                Debug.Log("ERROR: the file DB named " + dbName + " doesn't exist in the StreamingAssets Folder, please copy it there.");
            }
        }
    }

    
}
