/*
 * On Start, shows obj[1] and hides obj[0] when GameManager.LevelToJudgeInt is 0, and does the
 * reverse for any other value.
 */
using UnityEngine;

public class LevelToJudge : define
{
    public GameObject[] obj;
    // Start is called before the first frame update
    void Start()
    {
      if (GameManager.LevelToJudgeInt==0)
        {
            obj[0].SetActive(false);
            obj[1].SetActive(true);
        }
        else
        {
            obj[0].SetActive(true);
            obj[1].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
