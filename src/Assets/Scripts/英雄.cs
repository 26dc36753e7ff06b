/*
 * Editor-creatable asset holding one hero's sprite, id, name, combat stats, 品质, price and cost
 * values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "HERO", menuName = "菜单/英雄")]


public class 英雄 : ScriptableObject
{
    public Sprite 英雄精灵;
    public int id;
    public string 英雄名字;
    public float 攻击力;
    public float 生命值;
    public float 移速;
    public float 攻速;
    public float 攻击范围;
    public string 技能类别描述;
    public string 品质;
    public float 售价;
    public float 消耗;
    public float 生命偷取;

}
