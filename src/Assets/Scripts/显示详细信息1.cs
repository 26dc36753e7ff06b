/*
 * Shows a clicked hero's stats in the hint text, working like its base class but clearing the
 * selection held on the Fight2 camera component instead of Fight. Each left click casts a ray from
 * WorldCamera against layer 9 only. A friendly-tagged hit is looked up through 英雄xml by a number
 * taken from its object name, and an enemy-tagged hit is looked up in the 敌方数据 JSON resource by a
 * number taken from its sprite name. Both paths fill the inherited string fields and then write
 * the same twelve-line text.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class 显示详细信息1 : 显示详细信息
{   
    /// <summary>
    /// This is a separate field from the inherited Camera_Fight. Camera_Fight stays unassigned here
    /// because this Start does not call the base Start.
    /// </summary>
    Fight2 Camera_Fight2;

    // Start is called before the first frame update
    public override void Start()
    { 
        // Every reference the base Start would set is looked up again here, because this override
        // replaces it entirely. If no active Canvas or Main Camera exists, GameObject.Find returns
        // null and the chained calls throw.
        提示框_Text = 
            GameObject.Find("Canvas").transform.Find("提示框").GetComponent<Text>();
        Canvas_英雄xml = GameObject.Find("Canvas").GetComponent<英雄xml>();
        Camera_Fight2 = GameObject.Find("Main Camera").GetComponent<Fight2>();
    }

    // Update is called once per frame
    public override void Update()
    {
        // WorldCamera is not assigned in this class, so it must already reference a camera when
        // the first click arrives.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = WorldCamera.ScreenPointToRay(Input.mousePosition);
            //只检测红外层 
            int mask = 1 << 9;
            RaycastHit hit;
            //从摄像机到目标物体画一条线
            if (Physics.Raycast(ray, out hit, 1000f, mask))
            {
                //Physics.Raycast()方法的作用是判断点击的位置是否有碰撞体(就是Collider)，也可以理解成是否是渲染器(Renderer)的边界区域。
                //如果要使用这个方法判断物体的话，这个物体必须要有碰撞体(也可以是刚体+碰撞体)。
                //碰撞体的种类有:盒子碰撞体(Box Collider)、3D碰撞体(Collider)、网格碰撞体(Mesh Collider)、球体碰撞体(Sphere Collider)、胶囊碰撞体(Capsule Collider)等等。
                //射线撞到了碰撞体时，返回值是true，同时hit参数会储存射线的碰撞点。   RaycastHit 用来存储我发出的射线的碰撞点。
                //1000f是射线的最大距离，这里的单位是Unity里的单位，并不是现实中的几米几厘米那种。(也说明Physics.Raycast是3d专属的射线)
                Debug.DrawLine(ray.origin, hit.point);//划线                

                //取得射线撞到的Object对象
                GameObject 击中英雄 = hit.collider.gameObject;

                Debug.Log(击中英雄.name);
                if (击中英雄.tag == "战斗区域1英雄" || 击中英雄.tag == "战斗区域2英雄" || 击中英雄.tag == "战斗区域3英雄" || 击中英雄.tag == "友方英雄")
                {
                    // This drops the hero and prefab Fight2 currently holds as selected, so
                    // inspecting any hero also cancels that selection.
                    if (Camera_Fight2.当前选择英雄 != null)
                    {
                        Camera_Fight2.当前选择英雄 = null;
                        Camera_Fight2.当前英雄预制体 = null;
                    }

                    // The number is the hit object's name with "Image" and "(Clone)" removed; for
                    // example, "Image12(Clone)" gives 12, and any other leftover text makes
                    // int.Parse throw. Indexes 0 to 11 of the result map in order to cost, name,
                    // attack, health, move speed, attack speed, range, skill description, quality,
                    // price, armor and life steal.
                    当前选择英雄招募消耗 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[0];
                    当前选择英雄名字 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[1];
                    当前选择英雄攻击力 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[2];
                    当前选择英雄生命值 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[3];
                    当前选择英雄移速 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[4];
                    当前选择英雄攻速 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[5];
                    当前选择英雄攻击范围 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[6];
                    当前选择英雄技能类别描述 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[7];
                    当前选择英雄品质 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[8];
                    当前选择英雄售价 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[9];
                    当前选择英雄护甲 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[10];
                    当前选择英雄生命偷取 = (Canvas_英雄xml.读取xml属性(int.Parse(击中英雄.name.Replace("Image", "").Replace("(Clone)", ""))))[11];

                    // The display order differs from the index order, and attack speed is printed
                    // under the attack-interval label.
                    提示框_Text.text =
                    "英雄招募消耗：" + 当前选择英雄招募消耗 +
                    "\n名字：" + 当前选择英雄名字 +
                    "\n攻击力：" + 当前选择英雄攻击力 +
                    "\n攻击间隔：" + 当前选择英雄攻速 +
                    "\n移动速度：" + 当前选择英雄移速 +
                    "\n攻击范围：" + 当前选择英雄攻击范围 +
                    "\n生命值：" + 当前选择英雄生命值 +
                    "\n售价：" + 当前选择英雄售价 +
                    "\n品质：" + 当前选择英雄品质 +
                    "\n技能名称：" + 当前选择英雄技能类别描述 +
                    "\n生命偷取：" + 当前选择英雄生命偷取 +
                    "\n护甲：" + 当前选择英雄护甲;
                    return;
                }
                else if (击中英雄.tag == "敌方战斗区域1英雄" || 击中英雄.tag == "敌方战斗区域2英雄" || 击中英雄.tag == "敌方战斗区域3英雄")
                {

                    if (Camera_Fight2.当前选择英雄 != null)
                    {
                        Camera_Fight2.当前选择英雄 = null;
                        Camera_Fight2.当前英雄预制体 = null;
                    }

                    // Enemy heroes are identified by sprite name instead; for example, a sprite
                    // named "HERO (3)" gives index 3. The 敌方数据 text asset is reloaded and parsed
                    // on every such click.
                    int 索引值 = int.Parse(击中英雄.GetComponent<SpriteRenderer>().sprite.name.Replace("HERO (", "").Replace(")", ""));
                    JArray 英雄数据 = JArray.Parse(((TextAsset)Resources.Load("敌方数据")).text);
                    // Only the element at the matching array position is copied. If the index is
                    // negative or past the end, no field changes and the previous hero's values
                    // are shown again.
                    for (int n = 0; n < 英雄数据.Count; n++)
                    {
                        if (n == 索引值)
                        {
                            当前选择英雄攻击力 = (string)英雄数据[n]["攻击力"];
                            当前选择英雄生命值 = (string)英雄数据[n]["生命值"];
                            当前选择英雄攻击范围 = (string)英雄数据[n]["攻击范围"];
                            当前选择英雄技能类别描述 = (string)英雄数据[n]["技能类别描述"];
                            当前选择英雄攻速 = (string)英雄数据[n]["攻速"];
                            当前选择英雄售价 = (string)英雄数据[n]["售价"];
                            当前选择英雄移速 = (string)英雄数据[n]["移速"];
                            当前选择英雄招募消耗 = (string)英雄数据[n]["消耗"];
                            当前选择英雄品质 = (string)英雄数据[n]["品质"];
                            当前选择英雄名字 = (string)英雄数据[n]["名字"];
                            当前选择英雄护甲 = (string)英雄数据[n]["护甲"];
                            当前选择英雄生命偷取 = (string)英雄数据[n]["生命偷取"];
                        }
                    }

                    提示框_Text.text =
                    "英雄招募消耗：" + 当前选择英雄招募消耗 +
                    "\n名字：" + 当前选择英雄名字 +
                    "\n攻击力：" + 当前选择英雄攻击力 +
                    "\n攻击间隔：" + 当前选择英雄攻速 +
                    "\n移动速度：" + 当前选择英雄移速 +
                    "\n攻击范围：" + 当前选择英雄攻击范围 +
                    "\n生命值：" + 当前选择英雄生命值 +
                    "\n售价：" + 当前选择英雄售价 +
                    "\n品质：" + 当前选择英雄品质 +
                    "\n技能名称：" + 当前选择英雄技能类别描述 +
                    "\n生命偷取：" + 当前选择英雄生命偷取 +
                    "\n护甲：" + 当前选择英雄护甲;
                }
            }
        }
    }
}
