using UnityEngine;

public class 指向直线 : MonoBehaviour
{
    public Transform target;
    // LineRenderer组件
    private LineRenderer line;

    // Start is called before the first frame update
    void Start()
    {
        line = GetComponent<LineRenderer>();
        line.material = new Material(Shader.Find("UI/Default"));
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so the line follows both ends; target must be assigned.
        line.SetPosition(0, transform.position);
        line.SetPosition(1, target.position);
    }
}
