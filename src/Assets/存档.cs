using UnityEngine;

public class 存档 : MonoBehaviour
{
	CanvasGroup Panel背包_CanvasGroup;
	// Start is called before the first frame update
	void Start()
    {
		
		
    }

    // Update is called once per frame
    void Update()
    {


		// Written every frame; only x and y are stored, not z.
		PlayerPrefs.SetFloat("Player_PositionX", gameObject.transform.position.x);
		PlayerPrefs.SetFloat("Player_PositionY", gameObject.transform.position.y);
	}
}
