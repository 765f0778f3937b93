/*
 * On start, scrolls the parent FScrollPage to the player's saved hand, meat or person item,
 * choosing which one by the parent object's name; any other parent name leaves the scroll position
 * unchanged.
 */
using CarnivoreEat;







using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class DataNumberConent : define
{
    private void Start()
    {
        switch (this.gameObject.transform.parent.name)
        {
            case "HandDataNumber":
                // The saved numbers are strings, so a non-numeric value makes int.Parse throw
                // here.
                base.gameObject.transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(this._playerCache._playerData.HandDataNumber));
                return;
            case "MeatDataNumber":
                base.gameObject.transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(this._playerCache._playerData.MeatDataNumber));
                return;
            case "PersonDataNumber":
                base.gameObject.transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(this._playerCache._playerData.PersonDataNumber));
                return;
            default:
                return;
        }
    }

    private void Update()
    {
    }
}
