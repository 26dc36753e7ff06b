/*
 * Lets a hero icon in the backpack panel be dragged between slots and shows its stats on hover. On
 * drag start, the icon remembers its parent and stops blocking raycasts, so the drop raycast
 * reports what lies under it. While dragging, it follows the mouse as a child of Panel背包. On drop,
 * it moves into a slot, swaps with an icon already in one, or returns to where it started.
 * Hovering reads stats through 英雄xml and writes them into the panel's info text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class 物体拖动 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler
{
    public GameObject 拖动时父物体;
    public GameObject 初始父物体;
    private string 当前选择英雄招募消耗;
    private string 当前选择英雄名字;
    private string 当前选择英雄攻击力;
    private string 当前选择英雄生命值;
    private string 当前选择英雄移速;
    private string 当前选择英雄攻速;
    private string 当前选择英雄攻击范围;
    private string 当前选择英雄技能类别描述;
    private string 当前选择英雄品质;
    private string 当前选择英雄售价;
    private string 当前选择英雄护甲;
    private string 当前选择英雄生命偷取;
    private CanvasGroup transform_CanvasGroup;

    private 英雄xml Canvas_英雄xml;

    // Start is called before the first frame update
    void Start()
    {
        Canvas_英雄xml = GameObject.Find("Canvas").GetComponent<英雄xml>();
        拖动时父物体 = GameObject.Find("Canvas/Panel背包");
        transform_CanvasGroup = transform.GetComponent<CanvasGroup>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        初始父物体 = transform.parent.gameObject;
        // Raycast blocking must be turned back on for every drop outcome, and each of the four
        // branches in OnEndDrag does so.
        transform_CanvasGroup.blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        //把游戏物体移动到鼠标指针地点
        transform.position = Input.mousePosition;

        // Reparenting to Panel背包 takes the icon out of its slot for the duration of the drag.
        transform.SetParent(拖动时父物体.transform);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Dropping on anything that is neither tagged as a slot nor as 物品模板 sends the icon back to
        // the parent it had at drag start.
        if (eventData.pointerCurrentRaycast.gameObject != null && eventData.pointerCurrentRaycast.gameObject.transform.tag != "背包格子" && eventData.pointerCurrentRaycast.gameObject.transform.tag != "物品模板")
        {
            transform.SetParent(初始父物体.transform);
            transform_CanvasGroup.blocksRaycasts = true;
        }
        else if (eventData.pointerCurrentRaycast.gameObject != null && eventData.pointerCurrentRaycast.gameObject.transform.tag == "背包格子")
        {
            transform.SetParent(eventData.pointerCurrentRaycast.gameObject.transform);
            transform_CanvasGroup.blocksRaycasts = true;
        }
        else if (eventData.pointerCurrentRaycast.gameObject != null && eventData.pointerCurrentRaycast.gameObject.transform.tag != "背包格子" && eventData.pointerCurrentRaycast.gameObject.transform.tag == "物品模板")
        {
            // Hitting an object tagged 物品模板 swaps the two icons. This icon moves to the hit
            // object's grandparent, and the hit object's parent moves to this icon's starting
            // parent.
            transform.SetParent(eventData.pointerCurrentRaycast.gameObject.transform.parent.transform.parent);
            eventData.pointerCurrentRaycast.gameObject.transform.parent.SetParent(初始父物体.transform);
            transform_CanvasGroup.blocksRaycasts = true;
        }

        else if (eventData.pointerCurrentRaycast.gameObject == null || eventData.pointerCurrentRaycast.gameObject.name == "Panel背包")
        {
            // This branch is reached when the pointer is over nothing, and the icon returns to its
            // starting parent.
            transform.SetParent(初始父物体.transform);
            transform_CanvasGroup.blocksRaycasts = true;
        }


    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        // This stores, in a static field of 技能加点, the parent of whatever object the pointer
        // raycast hit, not this object itself.
        技能加点.当前可加点英雄 = eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject;

            // Unlike the click handlers, only "Image" is stripped here, so the name must be
            // "Image" plus a number; for example, "Image7" gives 7. Indexes 0 to 11 follow the
            // same field order as elsewhere.
            当前选择英雄招募消耗 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[0];
            当前选择英雄名字 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[1];
            当前选择英雄攻击力 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[2];
            当前选择英雄生命值 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[3];
            当前选择英雄移速 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[4];
            当前选择英雄攻速 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[5];
            当前选择英雄攻击范围 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[6];
            当前选择英雄技能类别描述 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[7];
            当前选择英雄品质 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[8];
            当前选择英雄售价 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[9];
            当前选择英雄护甲 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[10];
            当前选择英雄生命偷取 = (Canvas_英雄xml.读取xml属性(int.Parse(gameObject.name.Replace("Image", ""))))[11];
        

        // The text object is found by path on every hover and must sit under Canvas/Panel背包/属性背景.
        GameObject.Find("Canvas").transform.Find("Panel背包").transform.Find("属性背景").transform.Find("属性信息提示文本").GetComponent<Text>().text =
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
