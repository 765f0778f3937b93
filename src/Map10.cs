/*
 * Tutorial checkpoints for several levels. Map10, Map11_1, Map14_1, Map15_1 and Map18 tell
 * MainUI's MapEvent that a step was reached, passing the level number as text and integer. They
 * then disable their own collider, so each reports once. Map11, Map14 and Map15 enable a
 * BoxCollider2D higher in the hierarchy 3.6 after a "Level" contact. Map12 reports level 12
 * whenever way1 is called.
 */
using UnityEngine;

public class Map10 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag=="Level")
        {
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("10",10);
            // Map10 disables a CircleCollider2D, unlike the others, so its object must carry one.
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}

/// <summary>
/// Every "Level" contact schedules another enable; enabling a collider that is already on changes
/// nothing.
/// </summary>
public class Map11 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                // The parent must have a BoxCollider2D, or GetComponent returns null here.
                transform.parent.GetComponent<BoxCollider2D>().enabled = true;
            }, 3.6f));
        }
    }
}
public class Map11_1 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("11",11);
            // This object needs a BoxCollider2D; turning it off stops later entries from reporting
            // level 11 again.
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
public class Map12 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// No collider is disabled, so each call reports level 12 again.
    /// </summary>
    public void way1() {
        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("12",12);
    }
}

public class Map14 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                transform.parent.GetComponent<BoxCollider2D>().enabled = true;
            }, 3.6f));
        }
    }
}
public class Map14_1 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("14",14);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}


public class Map15 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                // Map15 reaches three levels up rather than one, so its object must sit exactly
                // that deep below the collider's owner.
                transform.parent.parent.parent.GetComponent<BoxCollider2D>().enabled = true;
            }, 3.6f));
        }
    }
}
public class Map15_1 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("15",15);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
public class Map18 : define
{
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("18",18);
            // As with the other checkpoints, disabling the BoxCollider2D makes level 18 report
            // only on the first entry.
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
