/*
 * Second half of the alternating wave cycle. On an X-tagged hit while its own _BulletData is 0, it
 * releases the current projectiles after a delay, lights the marker, and relaunches slots 0–7 of
 * the parent BulletWay. The spawn source depends on BulletWay._BulletData right after it is
 * incremented: at 0 the spawns come from objs via rand, otherwise from odd entries of _BulletObjS
 * via rand1. It ends by setting BulletWay1._BulletData to 0, handing the next hit to BulletWay1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletWay2 : MonoBehaviour {
    public GameObject _Bullet;
    public GameObject _Bulletpos;
    public static int _BulletData;
    static int _rand;
    static int _X;
    static int oddDelay;
    static int evenDelay;
    // Use this for initialization
    void Start () {
        _BulletData = 0;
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
            // Wrapping at 4 keeps the per-pass delays from way within 0 to 3.3 seconds.
            if (evenDelay >= 4)
            {
                evenDelay = 0;
            }
            if (oddDelay >= 4)
            {
                oddDelay = 0;
            }
            _X++;
            collision.gameObject.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            // The release runs 1.5 s later on every child of the hit object's grandparent; oddDelay
            // is read at that moment, so it reflects the counters already advanced by the relaunch
            // below.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                for (int i = 0; i < collision.gameObject.transform.parent.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.parent.GetChild(i).GetComponent<Bullet>().way(null, oddDelay);
                }


            }, 1.5f));
           
            // Because the shared counter in BulletWay is bumped here, the branch test below sees
            // its value after this increment; the counter starts at 0, so the first hit sees 1.
            BulletWay._BulletData++;

            // Pulls spawns from objs instead of _BulletObjS; otherwise the steps match the branch
            // below.
            if (BulletWay._BulletData == 0&& _X == 1)
            {
                _X = 0;
                _BulletData++;
                int targetIndex = 0;
                  Bullet.data = false;
                for (int j = 0; j < 2; j++)
                {
                    
                    // Range(1, 4) on ints yields 1..3, so objs must hold at least four entries.
                    int i = rand();
                    // Pass j=0 moves the even slots and j=1 the odd slots; targetIndex runs 0..7,
                    // so the targets are _BulletObjS[0], [2] … [14], with delays taken from
                    // evenDelay in the first pass and oddDelay in the second.
                    for (int a = 0; a < 8; a++)
                    {
                        if (a % 2 == 0 && j == 0)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>().objs[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex*2], evenDelay);
                            evenDelay++;
                            targetIndex++;
                        }
                        else if(a%2 !=0 && j == 1)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>().objs[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex*2], oddDelay);
                            oddDelay++;
                            targetIndex++;
                        }
                        // On the last slot of each pass, Bullet.data, which was cleared for the
                        // relaunch, is set back to true 0.1 s later.
                        if (a == 7)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
                            {

                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                }
                // A second increment per wave, so each wave advances BulletWay._BulletData by two
                // in total.
                BulletWay._BulletData++;
                
            }
            else if (_X == 1&&BulletWay._BulletData !=0)
            {
                _X = 0;
                // Raising _BulletData to 1 shuts this trigger until BulletWay1 sets it back to 0.
                _BulletData++;
                int targetIndex = 0;
                Bullet.data = false;
                for (int j = 0; j < 2; j++)
                {
                    
                    // rand1 returns an odd spawn index from 5 to 13.
                    int i = rand1();
                    for (int a = 0; a < 8; a++)
                    {
                        if (a % 2 == 0 && j == 0)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex * 2], evenDelay);
                            evenDelay++;
                            targetIndex++;
                        }
                        else if (a % 2 != 0 && j == 1)
                        {
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].transform.position = this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[i].transform.position;
                            this.gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[a].GetComponent<Bullet>().way(this.gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[targetIndex * 2], oddDelay);
                            oddDelay++;
                            targetIndex++;
                        }
                        if (a == 7)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
                            {

                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                }
                BulletWay._BulletData++;
               
            }


            // Re-arms BulletWay1 whichever branch ran.
            BulletWay1._BulletData = 0;
           
        }
        
    }
    int rand()
    {
        int a = UnityEngine.Random.Range(1, 4);
        if (_rand != a)
        {
            _rand = a;
        }
        else
        {
            rand();
        }
        return _rand;
    }
    int rand1()
    {
        // Range(5, 15) yields 5..14; only odd draws that differ from the previous pick are stored,
        // so 5, 7, 9, 11 or 13.
        int a = UnityEngine.Random.Range(5, 15);
        if (_rand != a && a % 2 != 0)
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
