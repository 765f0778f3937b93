/*
 * Counts how many times a "Level"-tagged object stops touching this body, starting from zero on
 * Start; judge is public.
 */
using UnityEngine;

public class Map1 : define {
    public int judge;
    // Start is called before the first frame update
    void Start() {
        judge = 0;
    }

    // Update is called once per frame
    void Update() {

    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            judge++;
        }
    }
}
