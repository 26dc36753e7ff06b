using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class 翻页 : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    private ScrollRect rect; //获取组件
    private float targetPos; //最终停止位置

    private bool isDrag = false; //是否开始拖动

    private int index; //索引：用户指示我们的图经过拖动后，要显示哪张图

    /// <summary>
    /// Six evenly spaced page stops across the normalized range.
    /// </summary>
    private float[] posArray = new[] { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f }; //记录6张图的位置

    public void OnBeginDrag(PointerEventData eventData) //当玩家开始拖拽ScrollRect
    {
        isDrag = true;
    }

    public void OnEndDrag(PointerEventData eventData) //当玩家结束拖拽ScrollRect
    {
        isDrag = false;
        float nowPos = rect.normalizedPosition.x; //玩家拖拽结束时，要滑动到哪里  x为左右   y为上下

        float dis = Mathf.Abs(nowPos - posArray[0]); //Mathf.Abs绝对值
        index = 0;

        // Picks the nearest snap point, so 0.47 snaps to 0.4 (0.07 away versus 0.13). On a tie the
        // lower index stays, because of the strict <.
        for (int i = 0; i < 6; i++) //遍历6个位置（当前滑动框右滑后到哪个位置了）
        {
            float d = Mathf.Abs(nowPos - posArray[i]); //绝对！值

            if (d < dis) //重新计算最短的距离值
            {
                dis = d;
                index = i; //indx为停止的位置  通过索引确定
            }
        }
        targetPos = posArray[index];
    }

    // Start is called before the first frame update
    void Start()
    {
        rect = GetComponent<ScrollRect>(); //获得Rect组件
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDrag)
        {
            {
                // Each frame closes a deltaTime fraction of the remaining gap, so motion slows
                // near the target. Dragging pauses this.
                rect.horizontalNormalizedPosition =
                    Mathf.Lerp(rect.horizontalNormalizedPosition, targetPos, Time.deltaTime);
            }
        }
    }
}
