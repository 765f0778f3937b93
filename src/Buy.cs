/*
 * Confirms a shop purchase described by Param entries "bool", "Textname", "Textprice" and
 * "TextImage". Confirming deducts the price from gold and marks the publicmaterials row
 * activated=2. It then reads that row's column 6 to decide whether the hand, meat or person
 * selection is set from IntegratedPeripherals' pending number. Finally it rebuilds the
 * IntegratedPeripherals alert and closes itself; the second button only closes.
 */
using CarnivoreEat;


using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class Buy : UIAlertLayer
{
    public Text[] TextDataS;

    public Button shut;

    public Button shut1;

    private void Start()
    {
        // Param must hold a bool under "bool" or the unboxing cast throws. When it is false, the
        // confirm button is disabled and drawn at half brightness, and that is the only gate
        // before gold is deducted.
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
            // Textprice must be an integer string; int.Parse throws otherwise, before any gold or
            // database change happens.
            this._playerCache._playerData.Checkgold -= int.Parse((string)base.Param["Textprice"]);
            this._playerCore.saveProfile();
            int imageId;
            // If TextImage is not numeric, TryParse leaves imageId at 0, so the update and select
            // below target id=0.
            int.TryParse((string)base.Param["TextImage"], out imageId);
            dbAccess db = this._gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            db.OpenDB("test3.db");
            db.update("UPDATE publicmaterials SET activated=2 WHERE id=" + imageId);
            ArrayList rows = db.SingleSelectWhere("SELECT * FROM publicmaterials WHERE id=" + imageId);
            db.CloseDB();
            // Column 6 of the material row picks the slot: "1" hand, "2" meat, "3" person. Any
            // other value keeps only the gold change and the activation flag.
            if (((string[])rows[0])[6] == "1")
            {
                this._playerCache._playerData.HandDataNumber = IntegratedPeripherals.HandDataNumberFake;
                this._playerCore.saveProfile();
            }
            else if (((string[])rows[0])[6] == "2")
            {
                this._playerCache._playerData.MeatDataNumber = IntegratedPeripherals.MeatDataNumberFake;
                this._playerCore.saveProfile();
            }
            else if (((string[])rows[0])[6] == "3")
            {
                this._playerCache._playerData.PersonDataNumber = IntegratedPeripherals.PersonDataNumberFake;
                this._playerCore.saveProfile();
            }
            LorbetraSdkUtil.GetInstance().CreateAd("skin_unlock", null);
            // The peripherals alert is removed and shown again so it is rebuilt with the new
            // activation state, and only then is this alert removed.
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);
            this._maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals, null);
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
        this.shut1.onClick.AddListener(delegate
        {
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
    }

    private void Update()
    {
    }
}
