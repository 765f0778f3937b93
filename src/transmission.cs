/*
 * PoseWay activates the pos entry at index i. portal passes a random index below its data field,
 * and any index outside pos throws.
 */
using UnityEngine;

public class transmission : MonoBehaviour
{
    public GameObject[] pos;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PoseWay(int i)
    {

        pos[i].SetActive(true);
    }
}
