using UnityEngine;

//卡组资源类型：收藏与卡组的存档声明了它的字段
public class 英雄组 : ScriptableObject
{
}
