/*
 * Every frame, stretches this object's LineRenderer between the positions of v3[0] and v3[1]; v3
 * needs two transforms.
 */
using UnityEngine;

public class lineation : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform[] v3;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector3[] positions = new Vector3[2];
        positions[0] = v3[0].position;
        positions[1] = v3[1].position;
        GetComponent<LineRenderer>().SetPositions(positions);
    }
}
