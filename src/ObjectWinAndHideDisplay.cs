/*
 * Fades a UI Image in or out after a delay, in the mode that Start passes from Object to
 * ComprehensiveMethod. Flickering fades out and then in, forever, with TimeToTisappear before each
 * fade. Conceal and ShowHiddenFiles run one fade each. appearVanish snaps every sibling Image
 * between transparent and opaque white. Each fade is a chain of delayed steps, HideThe_speed
 * apart, that reschedules itself until the alpha read at call time crosses a threshold.
 */
using UnityEngine;
using UnityEngine.UI;
using ProjLoader;

public class ObjectWinAndHideDisplay : MonoBehaviour
{
    public enum WinAndHideDisplay {
        Flickering, Conceal, ShowHiddenFiles,appearVanish
    };

    public WinAndHideDisplay Object;

    /// <summary>
    /// Seconds before each fade starts, and the period of the appearVanish toggle.
    /// </summary>
    public float TimeToTisappear;

    /// <summary>
    /// Seconds between single alpha steps of a fade.
    /// </summary>
    public float HideThe_speed;
    // Start is called before the first frame update
    void Start()
    {
       
       ComprehensiveMethod(Object);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ComprehensiveMethod(WinAndHideDisplay Object) {
        switch (Object) {
            case WinAndHideDisplay.Flickering:
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate() {
                    HideTheTime();
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                        HideTheTime1();
                        // Restarts the cycle in the same mode, so Flickering keeps going while the
                        // object lives.
                        ComprehensiveMethod(Object);
                    }, TimeToTisappear));

                }, TimeToTisappear));break;
            case WinAndHideDisplay.Conceal:
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                    HideTheTime();
                }, TimeToTisappear)); break;
            case WinAndHideDisplay.ShowHiddenFiles:
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                    HideTheTime1();
                }, TimeToTisappear)); break;
            case WinAndHideDisplay.appearVanish:
                way();break;
            default:
                break;
        }

    }

    private void way() {
        // An alpha between 0.05 and 0.95 changes nothing here but still reschedules the check.
        // Every child of the parent needs an Image.
        if (this.transform.GetComponent<Image>().color.a > 0.95f)
        {
            for (int i = 0; i < this.transform.parent.transform.childCount; i++) {
                this.transform.parent.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }
        else if (this.transform.GetComponent<Image>().color.a < 0.05f)
        {
            for (int i = 0; i < this.transform.parent.transform.childCount; i++)
            {
                this.transform.parent.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate()
        {
           way();

        }, TimeToTisappear));

    }

    public bool HideTheTime()
    {
        bool visible=true;

        // Alpha is tested before the step is applied. From 1.0, ten steps bring it near zero, and
        // the call that sees this still subtracts 0.1 once more without recursing.
        if (this.transform.GetComponent<Image>().color.a < 0.05f) {
            visible = false;
        }
        else
        {
            visible = true;
        }
            

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {

            this.transform.GetComponent<Image>().color -= new Color(0, 0, 0, 0.1f);
            if (visible) {
                HideTheTime();
            }
               

            }, HideThe_speed));
        // Returns the state seen when the method was called, not the state after the fade.
        return visible;
    }


    public bool HideTheTime1()
    {
        bool opaque = false;

        if (this.transform.GetComponent<Image>().color.a > 0.95f)
            opaque = true;
        else
            opaque = false;

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {

            // Adds 0.05 per step until a call finds alpha above 0.95; that call still adds one
            // more step.
            this.transform.GetComponent<Image>().color += new Color(0, 0, 0, 0.05f);
            if (!opaque)
                HideTheTime1();

        }, HideThe_speed));
        return opaque;
    }
}
