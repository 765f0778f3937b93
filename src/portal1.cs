/*
 * When the Level-tagged "chain 6" enters, its parent is hidden and box is shown. boolint goes from
 * 1 to 2, so this happens only once.
 */
using UnityEngine;

public class portal1 : define
{
    public GameObject box;

    private int boolint;
    void Start()
    {

        boolint = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6" && boolint == 1)
        {
            collision.gameObject.transform.parent.gameObject.SetActive(false);

            box.SetActive(true);

            boolint++;
        }
    }
}
