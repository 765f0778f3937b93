/*
 * Obstacle "6" is reported each time a Level-tagged object enters while the SpringJoint2D on its
 * sibling "chain 6" is still enabled. Nothing is disabled afterwards, so repeated entries report
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map6 : define
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == Tag.Level)
        {

            if (collision.gameObject.transform.parent.Find("chain 6").GetComponent<SpringJoint2D>().enabled)
            {

                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("6", 6);
            }

        }

    }
}
