/*
 * A public way1 reports obstacle "7" to the MapEvent on the main UI. The component has no trigger
 * handler of its own.
 */
using UnityEngine;

public class Map7 : define
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void way1()
    {
        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("7", 7);



    }



}
