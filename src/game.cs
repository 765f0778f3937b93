/*
 * Stores this object's name, parsed as an integer, in SelectLargeCheckpoint.TheRollingPages; a
 * non-numeric name throws FormatException. The chapter page that becomes current runs HintWay and
 * becomes SelectLargeCheckpoint.UpdataImage.
 */
using UnityEngine;
using FScrollPage;

public class game : define, IFScrollItem
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void HintWay() {
        SelectLargeCheckpoint.TheRollingPages = int.Parse(name);
    }
    public void OnScrollInit(FScrollPage.FScrollPage page, int ItemID) {
    }
    public void OnScrollClick() {
    }
    public void OnScrollPitch() {
        HintWay();
        SelectLargeCheckpoint.UpdataImage = gameObject;
    }
}
