using UnityEngine;

//NEW_FN 即时战斗：全部行为来自 Fight_父类
public class Fight : Fight_父类
{
}
