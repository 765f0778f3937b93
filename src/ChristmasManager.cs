/*
 * Hooks this object's Button so that a click sets MainUIManager.LargeCheckpointRecordFake to "-1"
 * and then shows the ChooseLevels1 alert through _maskLayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChristmasManager : define {
    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(() => {
            MainUIManager.LargeCheckpointRecordFake = "-1";
            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels1, null);
        });
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
