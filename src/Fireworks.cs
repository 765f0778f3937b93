using UnityEngine;

/// <summary>
/// 烟花: shows the fireworks, the children from index 1 on.
/// </summary>
public class Fireworks : MonoBehaviour
{
    public void WayFireworks()
    {
        for (int i = 1; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
