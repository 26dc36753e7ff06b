using UnityEngine;
using UnityEngine.UI;

//对话面板：把 Resources/对话.txt 的台词一句一句显示出来
public class DialogSystem : MonoBehaviour
{
    public Text 对话文本;
    public int index;//下一句台词的序号，对话结束时由 Player_Control 归零
    private string[] 台词;

    void Awake()
    {
        台词 = ((TextAsset)Resources.Load("对话")).text.Replace("\r", "").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
    }

    // Update is called once per frame
    void Update()
    {
        //面板打开时显示第一句，之后每点击一次显示下一句
        if (index == 0 || (Input.GetMouseButtonDown(0) && index < 台词.Length))
        {
            对话文本.text = 台词[index];
            index++;
        }
    }
}
