/*
 * Destroys its own object on the first collision with a "Level" object. ani stops repeat calls
 * before the end-of-frame Destroy takes effect.
 */
using UnityEngine;

public class animatioControl4 : MonoBehaviour
{

    #region 声明变量
    int ani;
    #endregion

    // Use this for initialization
    void Start()
    {
        ani = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && ani == 0)
        {
            animatioControl();
            ani++;
        }
    }
    #region 动画最终状态
    public void animatioControl()
    {
        Destroy(gameObject);
    }
    #endregion
}
