/*
 * Spawns the crowd once: the 开关 and 开关1 flags let both methods act on the first Update only.
 * Instantiate keeps each prefab's own transform.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

//创建角色
public class newNPC : MonoBehaviour
{

    public GameObject menGameObject;
    public GameObject women1GameObject;
    public GameObject women2GameObject;
    public int woMenCount;

    public int manCountMax = 500;
    public int manCountMin = 250;
    public float preTime = 3f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        RandomManCount();
        WoMenCount();
    }

    
    //创建随机数量的男角色
    public void RandomManCount()
    {
        if (!开关)
        {
            // The int overload excludes the maximum, so with the defaults 250 to 499 men are made.
            int count1 = Random.Range(manCountMin, manCountMax);
            for (int i = 0; i < count1; i++)
            {
                //在此创建男角色
                Instantiate(menGameObject);
            }

            开关 = true;
        }
    }

    //创建女角色
    public void WoMenCount()
    {
        if (!开关1)
        {
            // Each pass makes one of each woman prefab, so woMenCount 10 yields 20 and 0 yields
            // none.
            for (int i = 0; i < woMenCount; i++)
            { 
                //创建女角色1
                Instantiate(women1GameObject);
                //创建女角色2
                Instantiate(women2GameObject);
            }

            开关1 = true;
        }
    }
    
    private bool 开关;
    private bool 开关1;
}
