/*
 * Places an NPC at a random spot once and gives it a random level, tinting its child image by
 * level band. Update calls RandomPosition every frame, but the 开关 flag makes the work happen only
 * on the first call, after Start has found the image. Player_Control reads LEVEL when the player
 * touches this NPC.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Random = UnityEngine.Random;

public class NPC_Events : MonoBehaviour
{
    //随机位置
    public float preTime = 3f;
    private float xMax = 160;
    private float yMax = 120;
    private float xMin = -220;
    private float yMin = -110;
    public int maxLEVEL = 50;
    public int minLEVEL = 1;
    /// <summary>
    /// Set once in RandomPosition; Random.Range(int, int) excludes the maximum, so with the
    /// defaults it falls between 1 and 49.
    /// </summary>
    public int LEVEL;
    private Image canvas_image;
    private bool 开关;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a child named Canvas with a child named Image; Start runs before the first
        // Update, so this is set before RandomPosition uses it.
        canvas_image = transform.Find("Canvas").gameObject.transform.Find("Image").GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        RandomPosition();
    }
    
    //随机位置
    public void RandomPosition()
    { 
        
        if (!开关)
        {
            float x = Random.Range(xMin,xMax);
            float y = Random.Range(yMin, yMax);
            transform.position = new Vector3(x, y, 0);
            LEVEL = Random.Range(minLEVEL, maxLEVEL);
            // Bands of ten pick the tint: LEVEL 27 falls in 21 to 30 and turns yellow. Only
            // objects tagged womenNPC or NPC are tinted.
            if (0 < LEVEL && LEVEL <= 10)
            {
                if (gameObject.tag == "womenNPC"||gameObject.tag=="NPC")
                {
                    canvas_image.color=Color.white;
                }
            }
            if (10 < LEVEL && LEVEL <= 20)
            {
                if (gameObject.tag == "womenNPC" || gameObject.tag == "NPC")
                {
                    canvas_image.color=Color.blue;
                }
            }
            if (20 < LEVEL && LEVEL <= 30)
            {
                if (gameObject.tag == "womenNPC" || gameObject.tag == "NPC")
                {
                    canvas_image.color=Color.yellow;
                }
            }
            if (30 < LEVEL && LEVEL <= 40)
            {
                if (gameObject.tag == "womenNPC" || gameObject.tag == "NPC")
                {
                    canvas_image.color=Color.red;
                }
            }
            if (40 < LEVEL && LEVEL <= 50)
            {
                if (gameObject.tag == "womenNPC" || gameObject.tag == "NPC")
                {
                    canvas_image.color=Color.black;
                }
            }
            开关 = true;
        }
    }
    
    
    
   
}
