using CarnivoreEat;


using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

// Token: 0x0200008A RID: 138
public class Buy : UIAlertLayer
{
    // Token: 0x0400036A RID: 874
    public Text[] TextDataS;

    // Token: 0x0400036C RID: 876
    public Button shut;

    // Token: 0x0400036F RID: 879
    public Button shut1;

    // Token: 0x06000521 RID: 1313 RVA: 0x00042470 File Offset: 0x00040670
    private void Start()
    {
        if ((bool)base.Param["bool"])
        {
            this.shut.GetComponent<Button>().enabled = true;
            this.shut.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            this.shut.GetComponent<Button>().enabled = false;
            this.shut.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        this.TextDataS[0].text = (string)base.Param["Textname"];
        this.TextDataS[1].text = (string)base.Param["Textprice"] + "$";
        this.shut.onClick.AddListener(delegate
        {
            this._playerCache._playerData.Checkgold -= int.Parse((string)base.Param["Textprice"]);
            this._playerCore.saveProfile();
            string text = (string)base.Param["TextImage"];
            int imageId;
            int.TryParse(text, out imageId);
            dbAccess component = this._gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            component.OpenDB("test3.db");
            component.update("UPDATE publicmaterials SET activated=2 WHERE id=" + imageId);
            ArrayList arrayList = component.SingleSelectWhere("SELECT * FROM publicmaterials WHERE id=" + imageId);
            component.CloseDB();
            if (((string[])arrayList[0])[6] == "1")
            {
                this._playerCache._playerData.HandDataNumber = IntegratedPeripherals.HandDataNumberFake;
                this._playerCore.saveProfile();
            }
            else if (((string[])arrayList[0])[6] == "2")
            {
                this._playerCache._playerData.MeatDataNumber = IntegratedPeripherals.MeatDataNumberFake;
                this._playerCore.saveProfile();
            }
            else if (((string[])arrayList[0])[6] == "3")
            {
                this._playerCache._playerData.PersonDataNumber = IntegratedPeripherals.PersonDataNumberFake;
                this._playerCore.saveProfile();
            }
            LorbetraSdkUtil.GetInstance().CreateAd("skin_unlock", null);
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);
            this._maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals, null);
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
        this.shut1.onClick.AddListener(delegate
        {
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
    }

    // Token: 0x06000522 RID: 1314 RVA: 0x00041CAC File Offset: 0x0003FEAC
    private void Update()
    {
    }
}
