/*
 * A scrolling banner with a picture and text. Start parents it to Canvas at x 900 and a random
 * height, loads the sprite named like the object and sets the text. Update moves it left by speed
 * units per second and destroys it once x passes -900.
 */
using UnityEngine;
using UnityEngine.UI;

//弹幕 目的：提示当前可加点的英雄节点

public class 图文弹幕 : MonoBehaviour
{
    public string 弹幕内容;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        //赋值父物体
        transform.SetParent(GameObject.Find("Canvas").transform);
        // As the first child of Canvas it is drawn before its siblings, and so beneath them.
        transform.SetAsFirstSibling();//始终位于画布最下层
        transform.localPosition=new Vector3(900,Random.Range(-400, 400),0);

        GetComponent<Image>().sprite = Resources.Load(gameObject.name,typeof(Sprite)) as Sprite;
        transform.Find("弹幕").GetComponent<Text>().text = 弹幕内容;
        transform.localScale = new Vector3(1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (speed != 0)
        {
            var x = transform.localPosition.x - speed * Time.deltaTime;
            transform.localPosition=new Vector3(x,transform.localPosition.y,0);
            if (transform.localPosition.x < -900)
            {
                Destroy(gameObject);
                Debug.Log("销毁");
            }
        }
    }
}
