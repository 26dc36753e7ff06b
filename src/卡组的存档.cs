using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds only Inspector-assigned references and defines no behaviour.
/// </summary>
public class 卡组的存档 : MonoBehaviour
{
   
    public 英雄 Get;
    public 英雄组 几个英雄;

    public GameObject 爷物体;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    
}
