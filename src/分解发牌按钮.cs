/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

public class 分解发牌按钮 : MonoBehaviour
{
    
}
