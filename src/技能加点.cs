/*
 * Runs the stat-upgrade panel for one hero card picked from the bag. The stats are shown in text
 * fields, and every button press spends 10 points from the shared total kept in PlayerPrefs under
 * "总共技能点奖励". 打开英雄技能加点面板 sets the static 开关, and the 技能加点面板 subclass's Update then calls 读取英雄数据.
 * That loads the points and the hero's starting attack speed, then calls 显示指定英雄技能加点面板 to fill the
 * fields and snapshot every value into the 没确定前 fields. 按钮确定 saves the working values and moves
 * the snapshot forward; 按钮取消 writes the snapshot back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;
using System;

public class 技能加点 : MonoBehaviour
{
    public GameObject Panel背包;
    public GameObject 英雄技能加点面板;

    public GameObject 显示指定英雄技能加点面板按钮;

    public Text 属性信息提示文本;
    public Image 英雄头像; //要显示的角色的头像
    public Text 英雄名字;//要显示的角色的名字
    /// <summary>
    /// Static, so the hero chosen elsewhere is shared by every 技能加点 instance, including the
    /// subclass whose Update triggers the load.
    /// </summary>
    public static GameObject 当前可加点英雄;
    public int 当前可加点英雄编号;
    public string 当前可加点英雄图片名字;
    public 英雄xml _英雄xml;
    public Text 英雄技能;//要显示的角色的技能
    public Text 英雄攻击力;//要显示的角色的攻击力
    public Text 英雄生命值;//要显示的角色的生命值
    public Text 英雄移速;//要显示的角色的移速
    public Text 英雄攻速;//要显示的角色的攻速
    public Text 英雄攻击范围;//要显示的角色的攻击范围
    public Text 英雄护甲;//要显示的角色的护甲
    public Text 英雄消耗;//要显示的英雄的消耗
    public Text 英雄生命偷取;//要显示的英雄的生命偷取
    public Text 总共技能点奖励;//技能点总数
    /// <summary>
    /// Working copy of the point pool; it reaches PlayerPrefs only in 按钮确定 or 按钮取消.
    /// </summary>
    public int 总共可用技能点奖励;//点击 "加点按钮" 时 技能点总数--
    //以下变量记录数据是否变化，判断是否保存数据
    public float 没确定前英雄生命偷取;
    public float 没确定前英雄攻击力;
    public float 没确定前英雄生命值;
    public float 没确定前英雄移速;
    public float 没确定前英雄攻速;
    public float 没确定前英雄攻击范围;
    public float 没确定前英雄护甲;
    public int 没确定前总共可用技能点奖励;

    public GameObject Canvas;

    /// <summary>
    /// Working stat values edited by the buttons and compared against the 没确定前 snapshot in 按钮关闭 to
    /// detect unsaved changes.
    /// </summary>
    public float 攻击力;
    public float 生命值;
    public float 移速;
    public float 攻速;
    public float 攻击范围;
    public float 护甲;
    public float 消耗;
    public float 生命偷取;
    public JArray ints;
    public int 编号;//角色的图片编号
    /// <summary>
    /// Read from the JSON row whose index equals the sprite number; it scales each attack-speed
    /// step, so the step stays fixed no matter how often the player adds points.
    /// </summary>
    public float 英雄初始攻速;//角色没加点时的攻速

    public 英雄xml Canvas_英雄xml;
    //检查是否点击显示英雄技能加点面板按钮：
    public static bool 开关;
    //打开英雄技能加点面板
    public void 打开英雄技能加点面板()
    {
        // Opens only while the bag is visible and some hero info text is shown, so a card has been
        // picked.
        if (Panel背包.activeSelf == true && 属性信息提示文本.text != "")
        {
            英雄技能加点面板.SetActive(true);
            开关 = true;
        }

    }
    //显示指定英雄技能加点面板:读取英雄数据并显示该英雄数据在面板上
    public void 显示指定英雄技能加点面板()
    {
        if (英雄技能加点面板.activeSelf == true)
        {
            if (当前可加点英雄 != null)
            {
                //1=====读取最新的英雄数据，当前可加点英雄数据
                当前可加点英雄编号 = int.Parse(当前可加点英雄.name.Replace("Image", ""));
                当前可加点英雄图片名字 = 当前可加点英雄.GetComponent<Transform>().Find("Image").GetComponent<Image>().sprite.name;
                英雄头像.sprite = Resources.Load(当前可加点英雄图片名字, typeof(Sprite)) as Sprite;
                // 读取xml属性 returns one string array per node; indexes 0 cost, 1 name, 2 attack, 3
                // health, 4 move speed, 5 attack speed, 6 range, 7 skill, 10 armor and 11 life
                // steal are used here.
                英雄消耗.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[0];
                英雄名字.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[1];
                英雄技能.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[7];
                英雄攻击力.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[2];
                英雄生命值.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[3];
                英雄移速.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[4];
                英雄攻速.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[5];
                英雄攻击范围.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[6];
                英雄护甲.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[10];
                英雄生命偷取.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[11];
                //2=====记录数据
                英雄消耗.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[0];
                英雄名字.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[1];
                英雄技能.text = Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[7];
                没确定前英雄攻击力 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[2]);
                没确定前英雄生命值 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[3]);
                没确定前英雄移速 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[4]);
                没确定前英雄攻速 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[5]);
                没确定前英雄攻击范围 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[6]);
                没确定前英雄护甲 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[10]);
                没确定前英雄生命偷取 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[11]);
                // Snapshot of the pool taken at load time; 按钮取消 restores exactly this value.
                没确定前总共可用技能点奖励 = PlayerPrefs.GetInt("总共技能点奖励");

                消耗 = float.Parse(Canvas_英雄xml.读取xml属性(当前可加点英雄编号)[0]);
                攻击力 = 没确定前英雄攻击力;
                生命值 = 没确定前英雄生命值;
                移速 = 没确定前英雄移速;
                攻速 = 没确定前英雄攻速;
                攻击范围 = 没确定前英雄攻击范围;
                护甲 = 没确定前英雄护甲;
                生命偷取 = 没确定前英雄生命偷取;

                // Hides the show button until 按钮关闭 enables it again.
                显示指定英雄技能加点面板按钮.SetActive(false);
            }
        }
    }


    //加点按钮

    //当点击增加属性值，面板属性值相应增加，并使得技能点--，这样可以多次加点，最后点击确定按钮，才算加点完成并保存数据
    public void 攻击力按钮加点()
    {

        // Each press costs 10 points; with fewer left, the press does nothing.
        if (总共可用技能点奖励 >= 10)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            // The current value is read back from the displayed text, so repeated presses stack.
            攻击力 = float.Parse(英雄攻击力.text);//最新攻击力

            // The gain grows with the hero's cost: with 消耗 5 it is 0.4 + 0.4 × 0.5 = 0.6 per
            // press.
            攻击力 = 攻击力 + 0.4f + 0.4f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄攻击力.text = 攻击力.ToString();//赋值显示
        }

    }
    public void 生命值按钮加点()
    {
        if (总共可用技能点奖励 >= 10)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            生命值 = float.Parse(英雄生命值.text);

            // With 消耗 5 each press adds 10 + 10 × 0.5 = 15 health.
            生命值 = 生命值 + 10f + 10f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄生命值.text = 生命值.ToString();//赋值显示
        }
    }
    public void 攻速按钮加点()
    {
        // The lower bound is checked against the field value from before this press is applied.
        if (总共可用技能点奖励 >= 10 && 攻速 >= 0.3f)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            攻速 = float.Parse(英雄攻速.text);
            // Attack speed here goes down per press. With 英雄初始攻速 1 and 消耗 5 it drops by 0.02 +
            // 0.01 = 0.03.
            攻速 = 攻速 - (0.02f * 英雄初始攻速 + 0.02f * 英雄初始攻速 * (消耗 / 10));

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄攻速.text = 攻速.ToString();//赋值显示
        }
    }
    public void 移速按钮加点()
    {
        // Capped by checking the value before the increase, so the final value can pass 7 by one
        // step.
        if (总共可用技能点奖励 >= 10 && 移速 <= 7)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            移速 = float.Parse(英雄移速.text);
            移速 = 移速 + 0.02f + 0.02f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄移速.text = 移速.ToString();//赋值显示
        }
    }
    public void 攻击范围按钮加点()
    {
        // Same pattern as move speed, with a cap of 4.8 checked before the step.
        if (总共可用技能点奖励 >= 10 && 攻击范围 <= 4.8f)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            攻击范围 = float.Parse(英雄攻击范围.text);
            攻击范围 = 攻击范围 + 0.02f + 0.02f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄攻击范围.text = 攻击范围.ToString();//赋值显示
        }
    }
    public void 护甲按钮加点()
    {
        if (总共可用技能点奖励 >= 10)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            护甲 = float.Parse(英雄护甲.text);
            护甲 = 护甲 + 0.8f + 0.8f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄护甲.text = 护甲.ToString();//赋值显示
        }
    }

    public void 生命偷取加点()
    {
        if (总共可用技能点奖励 >= 10)
        {
            总共可用技能点奖励 = 总共可用技能点奖励 - 10;
            生命偷取 = float.Parse(英雄生命偷取.text);
            // With 消耗 5 each press adds 0.004 + 0.002 = 0.006.
            生命偷取 = 生命偷取 + 0.004f + 0.004f * (消耗 / 10);

            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();
            英雄生命偷取.text = 生命偷取.ToString();//赋值显示
        }
    }


    //技能点消耗完后可以点击确定或者取消按钮确定
    public void 按钮确定()
    {
       //PlayerPrefs 总共技能点奖励
        PlayerPrefs.SetInt("总共技能点奖励", 总共可用技能点奖励);
        // Moving the snapshot here means a later 按钮取消 or 按钮关闭 treats these values as the baseline.
        没确定前总共可用技能点奖励 = 总共可用技能点奖励;

        没确定前英雄攻击力 = 攻击力;
        没确定前英雄生命值 = 生命值;
        没确定前英雄移速 = 移速;
        没确定前英雄攻速 = 攻速;
        没确定前英雄攻击范围 = 攻击范围;
        没确定前英雄护甲 = 护甲;
        没确定前英雄生命偷取 = 生命偷取;

        // The node id is taken again from the card's name, as in 显示指定英雄技能加点面板.
        Canvas.GetComponent<英雄xml>().技能UpDateXml(((当前可加点英雄.name).Replace("Image", "")), 攻击力, 生命值, 攻速, 移速, 攻击范围, 护甲, 生命偷取);
        英雄攻击力.text = 攻击力.ToString();
        英雄生命值.text = 生命值.ToString();
        英雄移速.text = 移速.ToString();
        英雄攻速.text = 攻速.ToString();
        英雄攻击范围.text = 攻击范围.ToString();
        英雄护甲.text = 护甲.ToString();
        英雄生命偷取.text = 生命偷取.ToString();

    }
    public void 按钮取消()
    {
        // Restores the pool saved at load or at the last confirm, discarding the points spent
        // since then.
        PlayerPrefs.SetInt("总共技能点奖励", 没确定前总共可用技能点奖励);
        总共可用技能点奖励 = 没确定前总共可用技能点奖励;
        总共技能点奖励.text = "技能点：" + PlayerPrefs.GetInt("总共技能点奖励").ToString();

        攻击力 = 没确定前英雄攻击力;
        生命值 = 没确定前英雄生命值;
        移速 = 没确定前英雄移速;
        攻速 = 没确定前英雄攻速;
        攻击范围 = 没确定前英雄攻击范围;
        护甲 = 没确定前英雄护甲;
        生命偷取 = 没确定前英雄生命偷取;

        // The snapshot is written back to the xml too, so the stored data matches the restored
        // display.
        Canvas.GetComponent<英雄xml>().技能UpDateXml(((当前可加点英雄.name).Replace("Image", "")), 攻击力, 生命值, 攻速, 移速, 攻击范围, 护甲, 生命偷取);
        英雄攻击力.text = 攻击力.ToString();
        英雄生命值.text = 生命值.ToString();
        英雄移速.text = 移速.ToString();
        英雄攻速.text = 攻速.ToString();
        英雄攻击范围.text = 攻击范围.ToString();
        英雄护甲.text = 护甲.ToString();
        英雄生命偷取.text = 生命偷取.ToString();
    }

    //关闭英雄技能加点面板(加点面板应该多次开启，只要创建这个英雄，就可以一次加多次点，以达到相同英雄的加点效果)
    public void 按钮关闭()
    {
        // If any working stat differs from its snapshot, closing confirms the changes instead of
        // discarding them.
        if (攻击力 != 没确定前英雄攻击力 || 生命值 != 没确定前英雄生命值 || 移速 != 没确定前英雄移速 || 攻速 != 没确定前英雄攻速 || 攻击范围 != 没确定前英雄攻击范围 || 护甲 != 没确定前英雄护甲 || 生命偷取 != 没确定前英雄生命偷取)
        {
            按钮确定();
            英雄技能加点面板.SetActive(false);
        }
        else
        {
            英雄技能加点面板.SetActive(false);
        }
        // Cleared so the subclass's Update does not reload the data after the panel closes.
        开关 = false;
        //如果英雄技能加点面板显示中，此时不能加点加攻速攻击力，要等到他不显示，才能加点
        显示指定英雄技能加点面板按钮.SetActive(true);

    }

    //读取英雄数据
    public void 读取英雄数据()
    {
        // Runs only on the component attached to the panel object itself, and only after a hero
        // was chosen.
        if (this.gameObject == 英雄技能加点面板 && 当前可加点英雄 != null)
        {

            Canvas_英雄xml = Canvas.GetComponent<英雄xml>();

            ints = JArray.Parse(((TextAsset)Resources.Load("敌方数据")).text);

            总共可用技能点奖励 = PlayerPrefs.GetInt("总共技能点奖励");
            总共技能点奖励.text = "技能点：" + 总共可用技能点奖励.ToString();

            // Sprite names have the form "HERO (n)"; for "HERO (3)" 编号 is 3, the JSON row index.
            编号 = int.Parse((当前可加点英雄.transform.Find("Image").GetComponent<Image>().sprite.name).Replace("HERO (", "").Replace(")", ""));
            for (int i = 0; i < ints.Count; i++)
            {
                // When 编号 is past the last row, 英雄初始攻速 keeps its previous value.
                if (i == 编号)
                {
                    英雄初始攻速 = (float)ints[i]["攻速"];
                }
            }


            显示指定英雄技能加点面板();
        }
    }


}
