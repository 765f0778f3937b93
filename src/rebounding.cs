using UnityEngine;
using UnityEngine.UI;

public class rebounding : UIAlertLayer
{
   public Text text;
    // Start is called before the first frame update
    void Start()
    {
        text.text =(string)Param["textS"];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void way() {
        _maskLayer.RemoveOnlyAlert(kAlertTypes.Rebounding);
    }
}
