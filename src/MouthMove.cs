/*
 * Controls the draggable mouth object. Start registers the object in GameManager.control[0] and
 * hides the reachAStandard panel. It loads the person prefab named by PersonDataNumber and
 * restores the last drag position, then hides or rearranges GameManager's image lists depending on
 * the level. Dragging runs in the OnMouseDown coroutine, moves only along x at y = -2.23, and is
 * clamped to ±2.5. The pointer handlers set boolLay, which gates that movement.
 */
using CarnivoreEat;

using System;

using System.Collections;

using System.Collections.Generic;




using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class MouthMove : define, IPointerDownHandler, IPointerUpHandler
{
    private static GameObject _GOBJ;

    private Vector3 m_Offset;

    private Vector3 m_TargetScreenVec;

    /// <summary>
    /// Static, so the last drag position carries over to the next instance. Its starting x of 0
    /// makes Start use the default position.
    /// </summary>
    public static Vector3 savedPosition = new Vector3(0f, 2.23f, 0f);

    public static bool dragging = false;

    /// <summary>
    /// Set to 1 on pointer down and incremented on pointer up; the drag loop moves the object only
    /// while it equals 1.
    /// </summary>
    public static int boolLay;

    private void Start()
    {
        GameManager.control[0] = base.gameObject;
        this._gameManager.reachAStandard.SetActive(false);
        // The loop starts at 1, so child 0 keeps its own active state and only the later children
        // are hidden.
        for (int i = 1; i < this._gameManager.reachAStandard.transform.childCount; i++)
        {
            this._gameManager.reachAStandard.transform.GetChild(i).gameObject.SetActive(false);
        }
        GameManager.MouthAnimatorobj = base.transform.GetChild(0).GetComponent<Animator>();
        GameObject person = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/mouth/person_" + this._playerCache._playerData.PersonDataNumber, typeof(GameObject))) as GameObject;
        person.transform.SetParent(base.gameObject.transform, false);
        person.SetActive(true);
        person.transform.localScale = new Vector3(1f, 1f, 1f);
        MouthMove.boolLay = 0;
        // An x of 0 means no saved position, so a drag that ends exactly at x = 0 also falls back
        // to (0, -2.23, 100).
        if (MouthMove.savedPosition.x != 0f)
        {
            base.transform.position = MouthMove.savedPosition;
        }
        else
        {
            base.transform.position = new Vector3(0f, -2.23f, 100f);
        }

        // Both image lists are hidden except on stage 1 levels 2 and 3. Any exception, for example
        // from a null list, is swallowed.
        if (MainUIManager.LargeCheckpointRecord == "1")
        {
            if (MainUIManager.MinorCheckpointRecord1 != "2" && MainUIManager.MinorCheckpointRecord1 != "3")
            {
                try
                {
                    foreach (GameObject image in GameManager.images)
                    {
                        image.SetActive(false);
                    }
                    foreach (GameObject image in GameManager.images1)
                    {
                        image.SetActive(false);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        else
        {
            try
            {
                foreach (GameObject image in GameManager.images)
                {
                    image.SetActive(false);
                }
                foreach (GameObject image in GameManager.images1)
                {
                    image.SetActive(false);
                }
            }
            catch (Exception)
            {
            }
        }
        if (MainUIManager.LargeCheckpointRecord == "1")
        {
            if (MainUIManager.MinorCheckpointRecord1 == "3" && MainUIManager.LargeCheckpointRecord == "1")
            {
                // Setting the parent to child 2 and then back to that child's parent returns the
                // image to its original parent, but as the last sibling.
                GameManager.images1[2].transform.SetParent(GameManager.images1[2].transform.parent.GetChild(2), false);
                GameManager.images1[2].transform.SetParent(GameManager.images1[2].transform.parent.parent, false);
            }
            if (MainUIManager.MinorCheckpointRecord1 == "1" && MainUIManager.LargeCheckpointRecord == "1")
            {
                // On stage 1 level 1 the BoxCollider is disabled, so the mouse callbacks that drag
                // the object do not fire.
                base.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    private IEnumerator OnMouseDown()
    {
        // The offset between the object and the pointer in world space keeps the grab point fixed
        // under the pointer during the drag.
        this.m_TargetScreenVec = Camera.main.WorldToScreenPoint(this.transform.position);
        this.m_Offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.m_TargetScreenVec.z));
        try
        {
            // Dragging is allowed only while GameManager.layDown is enabled; if layDown throws
            // (for example when it is null), dragging is turned off.
            if (GameManager.layDown.enabled)
            {
                MouthMove.dragging = true;
            }
            else
            {
                MouthMove.dragging = false;
            }
        }
        catch (Exception)
        {
            MouthMove.dragging = false;
        }
        // The loop runs once per frame until the left button is released or layDown is disabled.
        while (Input.GetMouseButton(0) && MouthMove.dragging && GameManager.layDown.enabled)
        {
            if (MouthMove.boolLay == 1)
            {
                // Depth comes from the object's screen z, y is forced to -2.23, and x is clamped
                // to [-2.5, 2.5]. A pointer at x = 3.1 ends at 2.5, and savedPosition follows each
                // step.
                this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.m_TargetScreenVec.z)) + this.m_Offset;
                MouthMove.savedPosition = new Vector3(this.transform.position.x, -2.23f, this.transform.position.z);
                this.transform.position = new Vector3(this.transform.position.x, -2.23f, this.transform.position.z);
                if (this.transform.position.x < -2.5f)
                {
                    MouthMove.savedPosition = new Vector3(-2.5f, this.transform.position.y, this.transform.position.z);
                    this.transform.position = new Vector3(-2.5f, this.transform.position.y, this.transform.position.z);
                }
                if (this.transform.position.x > 2.5f)
                {
                    MouthMove.savedPosition = new Vector3(2.5f, this.transform.position.y, this.transform.position.z);
                    this.transform.position = new Vector3(2.5f, this.transform.position.y, this.transform.position.z);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // After a pointer up boolLay becomes 2 or more, so the drag loop stops moving the object
        // until the next pointer down resets it to 1.
        MouthMove.boolLay++;
        try
        {
            // A release also stops the next-level button's blink through its animator bools. Any
            // exception, such as a missing button, is ignored.
            GameManager.nextLevelMayBlink = false;
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool1", false);
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool2", true);
        }
        catch (Exception)
        {
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MouthMove.boolLay = 1;
    }
}
