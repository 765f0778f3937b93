/*
 * Picks the sprite for each image in imagess by index: from imagesSpriteZ when isChineseVersion is
 * true, and from imagesSpriteY otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomePage : define {

    public Sprite[] imagesSpriteZ;
    public Sprite[] imagesSpriteY;
    public Button startGame;
	public GameObject[] imagess;

    void Start () {
        if (isChineseVersion)
        {
            // Both sprite arrays need at least as many entries as imagess.
            for(int i = 0; i < imagess.Length; i++)
            {
                imagess[i].GetComponent<Image>().sprite = imagesSpriteZ[i];
            }
        }
        else
        {
            for (int i = 0; i < imagess.Length; i++)
            {
                imagess[i].GetComponent<Image>().sprite = imagesSpriteY[i];
            }
        }
    }
    void Awake () {
	}
	void Update () {
	}
}
