/*
 * On start, the current minor level's row is set to lock=2 in the database. Two seconds later, the
 * checkpoint before the current one is reported to MapEvent. Rewards are also spawned, and their
 * count depends on TheAmountOfMeat: 10 when it is 50 or less, 20 up to 100, and 40 above that.
 */
using UnityEngine;

public class Produce : define
{
    public GameObject[] obj, objs;
    // Start is called before the first frame update
    void Start()
    {

        dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        // The lock!='2' condition leaves rows that are already unlocked untouched.
        db.update("UPDATE minorlevel SET lock=2 WHERE level=" + MainUIManager.MinorCheckpointRecord2 + " and lock!='2' and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
        db.CloseDB();
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            // The name is parsed as an integer and one is subtracted, so "5" reports "4". A
            // non-numeric name makes int.Parse throw.
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent((int.Parse(_playerCache._playerData.MinorCheckpointRecordName) - 1).ToString(), _playerCache._playerData.LargeCheckpointRecordName);
        }, 2f));

        if (_playerCache._playerData.TheAmountOfMeat <= 50)
        {
            way(10, 0.2f);
        }

        else if (_playerCache._playerData.TheAmountOfMeat > 50 && _playerCache._playerData.TheAmountOfMeat <= 100)
        {
            way(20, 0.2f);
        }
        else
        {
            way(40, 0.2f);
        }


    }

    void way(int count, float interval)
    {

        // Spawn number a is delayed by interval*a seconds, so with 40 spawns at 0.2 the last one
        // appears at 7.8 seconds.
        for (int a = 0; a < count; a++)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                // Random.Range with integers excludes the upper bound, so kind is 0, 1 or 2. Both
                // obj and objs need at least three entries.
                int kind = Random.Range(0, 3);

                GameObject reward = Instantiate(obj[kind]);
                reward.transform.SetParent(objs[kind].transform, false);
                reward.transform.position = obj[kind].transform.position;
                reward.SetActive(true);
            }, interval * a));
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
