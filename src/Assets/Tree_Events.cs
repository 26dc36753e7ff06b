using UnityEngine;

//树木生成
public class Tree_Events : MonoBehaviour
{
    //随机位置
    public float preTime = 3f;
    private float xMax = 160;
    private float yMax = 120;
    private float xMin = -220;
    private float yMin = -110;
    private bool 开关1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, but only the first call moves the tree.
        RandomPosition();
    }
    
    //随机位置
    public void RandomPosition()
    {
        if (!开关1)
        {
            // Float ranges include both ends: x from -220 to 160, y from -110 to 120.
            float x = Random.Range(xMin,xMax);
            float y = Random.Range(yMin, yMax);
            transform.position = new Vector3(x, y, 0);
        }
        // Set even outside the if; the result is the same one-shot placement.
        开关1 = true;
    }
}
