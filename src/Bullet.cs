/*
 * Moves an object forward along its local up axis every frame and, once a target is set, turns it
 * to face that target so its path bends toward it; way sets the target after a delay of index ×
 * 1.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet : MonoBehaviour {
    public static bool data;
    GameObject target;
    public float Speed;
    // Use this for initialization
    void Start () {
        data = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            transform.Translate(Vector3.up * Speed * Time.deltaTime);
            var _pos = transform.position;
            var angle = Vector2.Angle(target.transform.position - _pos, Vector3.up);

            // Vector2.Angle returns an unsigned angle from 0 to 180, so the sign is flipped for a
            // target on the right so that the z rotation turns clockwise.
            if (target.transform.position.x > _pos.x) {
                angle = -angle;
            }
            transform.eulerAngles = new Vector3(0, 0, angle);
        }

	}
    public void way(GameObject obj,int a) {
        
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            target = obj;
        }, a * 1.1f));
    }
}
