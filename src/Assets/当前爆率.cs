/*
 * Reads the saved NPC_Level and shows four drop percentages: fixed sets at levels 1 and 50, a
 * linear blend for levels in between, and for any other level the fields keep their existing
 * values.
 */
using UnityEngine;
using UnityEngine.UI;


public class 当前爆率 : MonoBehaviour
{
	public Text 当前爆率提示;

	public float 当前普通爆率;
	public float 当前稀有爆率;
	public float 当前史诗爆率;
	public float 当前传说爆率;

	public int 等级;
	// Start is called before the first frame update
	void Start()
    {
		等级 = PlayerPrefs.GetInt("NPC_Level");
		

		if (等级 == 1)
		{
			当前普通爆率 = 40;
			当前稀有爆率 = 30;
			当前史诗爆率 = 20;
			当前传说爆率 = 10;
		}
		if (等级 == 50)
		{
			
			当前普通爆率 = 25;
			当前稀有爆率 = 25;
			当前史诗爆率 = 25;
			当前传说爆率 = 25;
		}
		// Each level moves 0.3 from common to legendary and 0.1 from rare to epic, so the four
		// still sum to 100; level 10 gives 37, 29, 21 and 13.
		if (等级<50&& 等级>1)
		{
			当前传说爆率 = 10 + 0.3f * 等级;
			当前史诗爆率 = 20 + 0.1f* 等级 ;
			当前稀有爆率 = 30 - 0.1f * 等级 ;
			当前普通爆率 = 40f - 0.3f * 等级 ;
		}

		当前爆率提示.text = "敌人等级"+等级.ToString()+ "当前爆率为  普通："+ 当前普通爆率.ToString() + "稀有:"+ 当前稀有爆率.ToString() + "史诗:" + 当前史诗爆率.ToString()+ " 传说:" + 当前传说爆率.ToString()+"(百分比。打开收藏获取!)";
	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
