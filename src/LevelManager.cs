/*
 * On Start, resets GameManager.LevelToJudgeInt, which LevelToJudge reads. It fills imageOBJ's
 * first two child Images from imagesSpriteZ when isChineseVersion is set and from imagesSpriteY
 * otherwise, so each array needs two sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : define
{
    public GameObject level;
    public GameObject imageOBJ;
    public Sprite[] imagesSpriteZ;
    public Sprite[] imagesSpriteY;
    // Start is called before the first frame update
    void Start()
    {
        GameManager.LevelToJudgeInt = 0;
        if (isChineseVersion)
        {
            imageOBJ.transform.GetChild(0).GetComponent<Image>().sprite = imagesSpriteZ[0];
            imageOBJ.transform.GetChild(1).GetComponent<Image>().sprite = imagesSpriteZ[1];
        }
        else
        {
            imageOBJ.transform.GetChild(0).GetComponent<Image>().sprite = imagesSpriteY[0];
            imageOBJ.transform.GetChild(1).GetComponent<Image>().sprite = imagesSpriteY[1];
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
