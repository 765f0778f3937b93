/*
 * On each skin in the HandDataNumber, MeatDataNumber and PersonDataNumber pages: when it becomes
 * the current item, its number, its index in the page, becomes IntegratedPeripherals'
 * HandDataNumberFake, MeatDataNumberFake or PersonDataNumberFake.
 */
using FScrollPage;

public class DataNumberConentItem : define, IFScrollItem
{
    public void OnScrollInit(FScrollPage.FScrollPage page, int ItemID)
    {
    }

    public void OnScrollClick()
    {
    }

    public void OnScrollPitch()
    {
        string number = transform.GetSiblingIndex().ToString();
        switch (transform.parent.parent.name)
        {
            case "HandDataNumber":
                IntegratedPeripherals.HandDataNumberFake = number;
                return;
            case "MeatDataNumber":
                IntegratedPeripherals.MeatDataNumberFake = number;
                return;
            case "PersonDataNumber":
                IntegratedPeripherals.PersonDataNumberFake = number;
                return;
            default:
                return;
        }
    }
}
