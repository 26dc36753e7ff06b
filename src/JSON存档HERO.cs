/*
 * Keeps a writable copy of a JSON data file in the persistent data folder, copied from
 * StreamingAssets when that copy is missing or older, and rewrites one field of an entry. Start
 * runs InitDataFile before setting filePath and calling UpDateXml, so the copy exists before it is
 * read and rewritten.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.IO;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;


public class JSON存档HERO : MonoBehaviour 
{
    [HideInInspector]
    public string 招募消耗 , 攻击力 , 生命值, 移速 ,攻击范围, 攻速 ,售价 ,技能名称,
                    品质, 名字, 生命偷取;
    public int[] array;
    #region╭────★参数和变量
    private string filePath;
    public int nodeList;
    int z;
    public string[] 当前英雄属性;
    public System.Collections.ArrayList heroText = new System.Collections.ArrayList();
    public bool 开关;
    public string 父物体 , 爷物体;
    private string pathDB;//数据文件目录
    private bool CanExQuery;//是否可以读取数据文件
    #endregion╰────

    void Start()
    {
        InitDataFile("英雄数据.json");
        filePath = Application.persistentDataPath + "/" + "英雄数据.json";
        开关 = true;
        array = new int[180];

        当前英雄属性 = new string[10];
        UpDateXml("0", "gezi100");
    }
    /// <summary>
    /// 通过Id的所属值修改英雄的属性 
    /// </summary>
    /// <param name="Id"></param>
    public void UpDateXml(string Id, string text)
    {
        // If the file is absent, nothing is changed.
        if (File.Exists(filePath))//File.Exists 判断某一文件是不是已经存在了
        {
            string s;
            JSONNode nodeid;

            // The file is fully read and the reader closed before a writer opens the same path.
            using (StreamReader reader = new StreamReader(filePath))
            {
                s = reader.ReadToEnd();
            }//使用完之后自动关闭
            nodeid = JSON.Parse(s);
            for (int i = 0; i < nodeid.Count; i++)//所有英雄
            {
                // The match compares the node's ToString output with Id.
                if (nodeid[i]["id"].ToString() == Id)
                {
                    // The whole tree is written back, replacing the file, once for each matching
                    // entry.
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        nodeid[i]["父物体"] = text;
                        writer.Write(nodeid.ToString());//往文本文件中写入指定信息
                        writer.Flush();
                    }
                }
            }
        }
    }
    private void InitDataFile(string dbName)
    {
        pathDB = Path.Combine(Application.persistentDataPath, dbName);
        string streamingPath = Path.Combine(Application.streamingAssetsPath, dbName);
        // The copy is refreshed when the persistent file is missing or the StreamingAssets file
        // was written more recently.
        if (!File.Exists(pathDB) || File.GetLastWriteTimeUtc(streamingPath) > File.GetLastWriteTimeUtc(pathDB))
        {
            // A path containing "://" is a URL rather than a file path, so it is read through WWW,
            // and the loop busy-waits until the download completes.
            if (streamingPath.Contains(@"://"))
            {
                WWW www = new WWW(streamingPath); //Android，直接读取.apk中的StreamingAssets下的文件
                do { } while (!www.isDone); //卡在这一行，直到www.isDone为真
                if (string.IsNullOrEmpty(www.error))
                    File.WriteAllBytes(pathDB, www.bytes);
                else //如果读取过程有错误，不能继续使用该文件
                    CanExQuery = false;
            }
            else if (File.Exists(streamingPath))
                File.Copy(streamingPath, pathDB, true);
            else
            {
                // CanExQuery is only ever set to false in the shown code.
                CanExQuery = false;
                Debug.Log("ERROR: the file DB named " + dbName + " doesn't exist in the StreamingAssets Folder, please copy it there.");
            }
        }
    }
}
