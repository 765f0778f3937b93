using UnityEngine;

namespace FScrollPage
{
    /// <summary>
    /// 翻页: the pages are the children of its content, its first child. Init and MoveToItemID make a
    /// page current, clamped to the pages there are, and tell the page's IFScrollItem components.
    /// </summary>
    public class FScrollPage : MonoBehaviour
    {
        public int currentItemID;

        public void Init(int itemID)
        {
            Transform content = transform.GetChild(0);
            for (int i = 0; i < content.childCount; i++)
            {
                foreach (IFScrollItem item in content.GetChild(i).GetComponents<IFScrollItem>())
                {
                    item.OnScrollInit(this, i);
                }
            }
            MoveToItemID(itemID);
        }

        public void MoveToItemID(int itemID)
        {
            Transform content = transform.GetChild(0);
            if (content.childCount == 0)
            {
                return;
            }
            currentItemID = Mathf.Clamp(itemID, 0, content.childCount - 1);
            foreach (IFScrollItem item in content.GetChild(currentItemID).GetComponents<IFScrollItem>())
            {
                item.OnScrollPitch();
            }
        }
    }
}
