using CarnivoreEat;







using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

// Token: 0x0200007B RID: 123
public class DataNumberConent : define
{
    // Token: 0x060004C8 RID: 1224 RVA: 0x00037054 File Offset: 0x00035254
    private void Start()
    {
        string name = this.gameObject.transform.parent.name;
        switch (name)
        {
            case "HandDataNumber":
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

    // Token: 0x060004C9 RID: 1225 RVA: 0x000405E9 File Offset: 0x0003E7E9
    private void Update()
    {
    }
}
