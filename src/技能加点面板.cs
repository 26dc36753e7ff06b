using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Newtonsoft.Json.Linq;

public class 技能加点面板 : 技能加点
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (开关)
        {
            读取英雄数据();
            // Clear the flag so 读取英雄数据 runs once per time 开关 is set.
            开关 = false;
        }
    }
}
