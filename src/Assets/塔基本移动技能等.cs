/*
 * Runs a tower whose script sits on a child of the tagged tower object, and the parent's tag (塔1–3
 * or 敌塔1–3) decides which hero tags it collects and shoots at. OnTriggerStay records heroes in
 * range into one of two lists. Once the shared 攻速时间 timer passes 攻速, it spawns 攻击特效 on the tower
 * and stores that hero as 指导弹道攻击对象. Each Update advances the timer, lets 选择对象 promote the stored
 * hero to 选择攻击对象, copies 当前生命值 onto the slider and destroys the whole tower at zero health.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 塔基本移动技能等 : MonoBehaviour
{
	public Slider 生命值条;
	public float 攻击力;
	float 攻速;
	float 生命值;
	public float 当前生命值;
	public GameObject 选择攻击对象;
	public GameObject 攻击特效;
	float 攻速时间;
	/// <summary>
	/// Set to the hero that triggered the latest shot; 选择对象 copies it to 选择攻击对象 only when it
	/// carries the hero tag paired with this tower's tag number.
	/// </summary>
	public GameObject 指导弹道攻击对象;
	public List<GameObject> 友方攻击对象列表 = new List<GameObject>();
	public List<GameObject> 敌方攻击对象列表 = new List<GameObject>();


	// Start is called before the first frame update
	void Start()
	{
		// Health starts at 1800, so the branch below runs; maxValue must be set before Update
		// writes 当前生命值 into value, because a Slider clamps value to its max, which defaults to 1.
		攻击力 = 45;
		攻速 = 1;
		生命值 = 1800;

		if (生命值 > 0)
		{
			当前生命值 = 生命值;
			生命值条.maxValue = 生命值;
		}	
	}

	public void 选择对象()
	{

		// Each tower tag maps to one hero tag with the same number: 敌塔N searches 战斗区域N英雄 and 塔N
		// searches 敌方战斗区域N英雄. When no match is found, 选择攻击对象 keeps its previous value.
		if (transform.parent.gameObject.tag == "敌塔1")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域1英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("战斗区域1英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}
		else if (transform.parent.gameObject.tag == "敌塔2")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域2英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("战斗区域2英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}
		else if (transform.parent.gameObject.tag == "敌塔3")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("战斗区域3英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("战斗区域3英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}
		else if (transform.parent.gameObject.tag == "塔1")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("敌方战斗区域1英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}
		else if (transform.parent.gameObject.tag == "塔2")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("敌方战斗区域2英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}
		else if (transform.parent.gameObject.tag == "塔3")
		{
			for (int i = 0; i < GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄").Length; i++)
			{
				if (GameObject.FindGameObjectsWithTag("敌方战斗区域3英雄")[i] == 指导弹道攻击对象)
				{
					选择攻击对象 = 指导弹道攻击对象;
				}
			}
		}

	}
	// Update is called once per frame
	void Update()
	{
		// Accumulates seconds since the last shot, and OnTriggerStay fires only once this exceeds
		// 攻速. With 攻速 = 1 at 60 fps, the 61st frame brings the total to about 1.017 s and allows
		// the next shot.
		攻速时间 += Time.deltaTime;

		选择对象();
		生命值条.value = 当前生命值;
		if (当前生命值 <= 0)
		{
			// Destroying the parent also removes this child, so the tower and its script go
			// together.
			Destroy(gameObject.transform.parent.gameObject);
		}
	}

	/// <summary>
	/// Unity calls this on every physics step for each collider inside the trigger. The first two
	/// blocks add a hero to their side's list only if it is absent, so neither list gets
	/// duplicates.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (transform.parent.tag == "塔1" || transform.parent.tag == "塔2" || transform.parent.tag == "塔3")
		{
			if (other != null && (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄"))
			{
				if (!(友方攻击对象列表.Contains(other.gameObject)))
				{
					友方攻击对象列表.Add(other.gameObject);
				}
			}

		}
		else if (transform.parent.tag == "敌塔1" || transform.parent.tag == "敌塔2" || transform.parent.tag == "敌塔3")
		{
			if (other != null)
			{
				if (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄")
				{

					if (!(敌方攻击对象列表.Contains(other.gameObject)))
					{
						敌方攻击对象列表.Add(other.gameObject);
					}

				}
			}
		}

		if (transform.parent.tag == "敌塔1" || transform.parent.tag == "敌塔2" || transform.parent.tag == "敌塔3")
		{
			if (other != null)
			{
				if (other.tag == "战斗区域1英雄" || other.tag == "战斗区域2英雄" || other.tag == "战斗区域3英雄")
				{
					// The timer is shared by all colliders, so resetting it means only the first
					// qualifying hero in a step fires. Any of the three numbered tags can cause a
					// shot; 选择对象 then decides whether that hero becomes the chosen target.
					if (攻速时间 > 攻速)
					{
						// The shot spawns at the tower parent's position with the prefab's own
						// rotation and is parented to the tower, so it is destroyed along with the
						// tower.
						GameObject 子弹 = Instantiate(攻击特效, transform.parent.gameObject.transform.position, 攻击特效.transform.rotation);
						子弹.transform.SetParent(transform.parent);
						攻速时间 = 0;
						指导弹道攻击对象 = other.gameObject;
					}
				}
			}
		}

		if (transform.parent.tag == "塔1" || transform.parent.tag == "塔2" || transform.parent.tag == "塔3")
		{
			if (other != null)
			{
				if (other.tag == "敌方战斗区域1英雄" || other.tag == "敌方战斗区域2英雄" || other.tag == "敌方战斗区域3英雄")
				{
					if (攻速时间 > 攻速)
					{
						GameObject 子弹 = Instantiate(攻击特效, transform.parent.gameObject.transform.position, 攻击特效.transform.rotation);
						子弹.transform.SetParent(transform.parent);
						攻速时间 = 0;
						指导弹道攻击对象 = other.gameObject;
					}


				}
			}
		}
	}
}
