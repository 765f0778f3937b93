/*
 * Spawns a random one of the first four obj prefabs under pos, keeping its local transform, and
 * repeats after each speed delay. Random.Range excludes 4, so obj needs at least four entries.
 */
using UnityEngine;

public class generate : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] obj;
    public GameObject pos;
    public float speed;
    
    void Start()
    {
        Way();
    }
    //路破坏
    void Way() {
        GameObject piece = Instantiate(obj[Random.Range(0, 4)]);
        piece.transform.SetParent(pos.transform, false);
        piece.SetActive(true);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            Way();
        }, speed));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
