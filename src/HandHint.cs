/*
 * A press sets MouthMove.boolLay to 1 and each release increments it, so one press and release
 * give 2. Release also sets nextLevelMayBlink to false and flips the next-level animator bools
 * back, ignoring any exception.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AssemblyCSharp;

public class HandHint : define, IPointerDownHandler, IPointerUpHandler
{
	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update ()
    {
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        MouthMove.boolLay++;
        try
        {
            GameManager.nextLevelMayBlink = false;
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool1", false);
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool2", true);
        }
        catch (System.Exception EX)
        {

        }

    }

    //鼠标按下
    public void OnPointerDown(PointerEventData eventData)
    {

        MouthMove.boolLay =1;

    }
}
