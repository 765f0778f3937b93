/*
 * Launches the first wave when the level starts. It places projectiles at randomly chosen even
 * entries of _BulletObjS and aims each one at an odd entry, with staggered delays. It also resets
 * _BulletData, the public counter that BulletWay2 reads. BulletWay1 and BulletWay2 later reuse
 * this component's arrays through GetComponent<BulletWay>() on their parent.
 */
using UnityEngine;

public class BulletWay : MonoBehaviour {
    public GameObject[] _Bullet;
    public GameObject _BulletObj;
    public GameObject[] objs;
    public static int _BulletData;
    public GameObject[] _BulletObjS;
    static int _rand;
    static int oddDelay;
    static int evenDelay;
    // Use this for initialization
    void Start () {
       
        _BulletData = 0;
        oddDelay = 0;
        evenDelay = 0;
        int targetIndex = 0;
        // Pass j=0 handles even slots 8, 10, 12 and 14, and pass j=1 handles odd slots 9 to 15,
        // each from its own spawn point; targetIndex runs 0..7 across both passes, so the targets
        // are _BulletObjS[1], [3] … [15], and the delays in each pass are 0, 1.1, 2.2 and 3.3 s.
        for (int j = 0; j < 2; j++)
        {
            int i = rand1();
            for (int a = 8; a < 16; a++)
            {
                if (a % 2 == 0 && j == 0)
                {
                    _Bullet[a].transform.position = _BulletObjS[i].transform.position;
                    _Bullet[a].GetComponent<Bullet>().way(_BulletObjS[targetIndex*2+1], evenDelay);
                    evenDelay++;
                    targetIndex++;

                }
                else if (a % 2 != 0 && j == 1)
                {
                    _Bullet[a].transform.position = _BulletObjS[i].transform.position;
                    _Bullet[a].GetComponent<Bullet>().way(_BulletObjS[targetIndex * 2 + 1], oddDelay);
                    oddDelay++;
                    targetIndex++;
                }
            }
        }
       

    }

    // Update is called once per frame
    void Update () {

	}
    int rand1()
    {
        // Range(3, 15) on ints excludes 15, so the accepted values are the even numbers 4 to 14;
        // _rand changes only when the draw is even and differs from the previous pick.
        int a = UnityEngine.Random.Range(3, 15);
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
