using UnityEngine;
/// <summary>
/// 旋转
/// </summary>
public class rotationWay : MonoBehaviour
{
    //角速度
    public float speed = 1;
    [Header("True逆时针,false顺时针")]
    public bool Moves=true;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
         if (!Moves)
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, 180, transform.rotation.z + Time.time * speed);
        else
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.rotation.z + Time.time * speed);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
