/*
 * Reacts to an X-tagged object entering this trigger while BulletWay1._BulletData is 0. It
 * releases the current projectiles after a delay, lights a marker image, and relaunches slots 8–15
 * of the parent BulletWay. Start sets the counter to 1, so this trigger stays idle until
 * BulletWay2 resets it to 0. It then re-arms BulletWay2, so the two triggers take turns.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletWay1 : MonoBehaviour {
    public GameObject _Bullet;
    public GameObject _Bulletpos;
    public static int _BulletData;
    static int _rand;
    static int _X;
    static int oddDelay;
    static int evenDelay;
    // Use this for initialization
    void Start () {
        _BulletData = 1;
        _X = 0;
        oddDelay = 0;
        evenDelay = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X" && _BulletData == 0)
        {
            // oddDelay and evenDelay are delay indices for way; wrapping them at 4 keeps each
            // pass's delays between 0 and 3.3 seconds (index × 1.1).
            if (evenDelay >= 4)
            {
                evenDelay = 0;
            }
            if (oddDelay >= 4)
            {
                oddDelay = 0;
            }
            _X++;

             
            // After 1.5 s, every child of the hit object's grandparent gets way(null, oddDelay), so
            // each one must carry a Bullet; oddDelay is a static field read when the delayed code
            // runs, so it already includes the increments from the wave launched below.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                for (int i = 0; i < collision.gameObject.transform.parent.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.parent.GetChild(i).GetComponent<Bullet>().way(null, oddDelay);
                }
                

            },1.5f));
            // Child 1 of the hit object's parent must hold an Image; setting it to opaque white
            // makes it fully visible.
            collision.gameObject.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(1,1,1,1);
            // _X goes from 0 to 1 on every qualifying hit, so each hit starts a new wave and
            // resets _X.
            if (_X == 1)
            {
                _X = 0;
                _BulletData++;
                int targetIndex = 0;
                Bullet.data = false;
                for (int j = 0; j < 2; j++)
                {
                    // Range(5, 15) yields 5..14, so each pass's spawn index is one of the even
                    // values 6 to 14.
                    int i = rand1();
                    for (int a = 8; a < 16; a++)
                    {
                        if (a % 2 == 0 && j == 0)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex * 2+1], evenDelay);
                            evenDelay++;
                            targetIndex++;
                        }
                        else if (a % 2 != 0 && j == 1)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex * 2 + 1], oddDelay);
                            oddDelay++;
                            targetIndex++;
                        }
                    }
                    // Runs once per pass, so the wave re-arms BulletWay2 twice; with the increment
                    // above and two below, this trigger's counter goes 0 → 1 → 3 and stays off
                    // until BulletWay2 sets it back to 0.
                    BulletWay2._BulletData = 0;

                    _BulletData++;

                }
            }
        }
        
    }
    int rand1()
    {
        int a = UnityEngine.Random.Range(5, 15);
        if (_rand != a && a % 2 == 0)
        {
            _rand = a;
        }
        else
        {
            rand1();
        }
        return _rand;
    }
}
