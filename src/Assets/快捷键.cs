/*
 * Lets the player pick a card from the hand object 手牌 with keys 1–4 and Q–R in two battle scenes.
 * Each frame it checks the active scene's name. While the result panel under Canvas is hidden, it
 * maps a pressed key to a child index of 手牌 and writes that child into 当前选择英雄 on the Main Camera's
 * fight component: Fight in NEW_FN, Fight2 in 回合+即时. Objects are looked up by name every frame, so
 * Canvas, 手牌 and Main Camera must exist under those names in both scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 快捷键 : MonoBehaviour
{
	public Text 战场属性信息提示文本;
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		
		Scene currentScene = SceneManager.GetActiveScene();

		if (currentScene.name == "NEW_FN")
		{
			// transform.Find looks for the panel as a direct child of Canvas; while the panel is
			// active, no key changes the selection.
			if (GameObject.Find("Canvas").transform.Find("失败胜利结算面板").gameObject.activeSelf == false)
			{



				// The returned array includes 手牌 itself, so a length above 1 means it has at least
				// one descendant, inactive ones included.
				if (GameObject.Find("手牌").GetComponentsInChildren<Transform>(true).Length > 1)
				{
					// Each childCount guard keeps GetChild in range: with five cards, pressing W
					// asks for index 5, which needs six children, so the key is ignored.
					if (GameObject.Find("手牌").transform.childCount >= 1 && Input.GetKeyDown("1"))
					{

						// GetChild also counts inactive children, so a hidden card can still be
						// selected.
						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(0).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 2 && Input.GetKeyDown("2"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(1).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 3 && Input.GetKeyDown("3"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(2).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 4 && Input.GetKeyDown("4"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(3).gameObject;

					}
					// Q, W, E and R continue the numbering as slots five to eight, which are
					// indices 4 to 7.
					if (GameObject.Find("手牌").transform.childCount >= 5 && Input.GetKeyDown(KeyCode.Q))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(4).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 6 && Input.GetKeyDown(KeyCode.W))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(5).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 7 && Input.GetKeyDown(KeyCode.E))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(6).gameObject;

					}
					// The checks are independent ifs run in order, so if several listed keys go
					// down in the same frame, the later one wins; pressing 1 and R with eight
					// cards selects index 7.
					if (GameObject.Find("手牌").transform.childCount >= 8 && Input.GetKeyDown(KeyCode.R))
					{

						GameObject.Find("Main Camera").GetComponent<Fight>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(7).gameObject;
					}
				}
			}



		}


		// Uses the same key mapping as NEW_FN, but writes the selection to the camera's Fight2
		// component.
		if (currentScene.name == "回合+即时")
		{
			if (GameObject.Find("Canvas").transform.Find("失败胜利结算面板").gameObject.activeSelf == false)
			{



				if (GameObject.Find("手牌").GetComponentsInChildren<Transform>(true).Length > 1)
				{
					if (GameObject.Find("手牌").transform.childCount >= 1 && Input.GetKeyDown("1"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(0).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 2 && Input.GetKeyDown("2"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(1).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 3 && Input.GetKeyDown("3"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(2).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 4 && Input.GetKeyDown("4"))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(3).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 5 && Input.GetKeyDown(KeyCode.Q))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(4).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 6 && Input.GetKeyDown(KeyCode.W))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(5).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 7 && Input.GetKeyDown(KeyCode.E))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(6).gameObject;

					}
					if (GameObject.Find("手牌").transform.childCount >= 8 && Input.GetKeyDown(KeyCode.R))
					{

						GameObject.Find("Main Camera").GetComponent<Fight2>().当前选择英雄 = GameObject.Find("手牌").transform.GetChild(7).gameObject;
					}

				}
			}



		}






	}
}
