/*
 * Handles a single Level-tagged collision shared by all instances: boolint is static, so once any
 * instance reacts, the others ignore later hits until a Start resets it. The reacting instance
 * checks its parent's name. For "1" it plays a sound and frees the parent's body. For any name
 * from "1" to "8" it gives the parent's ObjectWinAndHideDisplay the appearVanish mode and this
 * instance's speed as the disappear time, then runs ComprehensiveMethod.
 */
using UnityEngine;

public class collider3 : define {
    /// <summary>
    /// Static and shared by every instance: 1 means armed, any other value means spent; each
    /// instance's Start sets it back to 1.
    /// </summary>
    public static int boolint;
    /// <summary>
    /// Copied into TimeToTisappear on the parent's ObjectWinAndHideDisplay; as a public field it is
    /// set per instance.
    /// </summary>
    public float speed;
    // Use this for initialization
    void Start () {
        boolint = 1;
        // Every instance stops the shared music source when it starts.
        _gameManager.Music.Stop();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && boolint == 1)
        {
            // The flag is spent before the name checks, so a parent named outside "1".."8" still
            // uses up the one reaction.
            boolint++;
                // Only parent "1" plays Musics[9] and releases its body's constraints, and only
                // its display setup sits in a try whose empty catch swallows any exception, such
                // as a missing ObjectWinAndHideDisplay.
                if (gameObject.transform.parent.name == "1")
                {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[9]);
                    transform.parent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    try
                    {
                        // The mode is set before the time, then the same mode is read back and
                        // passed to ComprehensiveMethod.
                        gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                        gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                        gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // Names "2" to "8" run the same display setup without the sound, the unfreeze or
                // the try, so a parent without ObjectWinAndHideDisplay throws here; since a name
                // matches at most one block, only one setup runs.
                if (gameObject.transform.parent.name == "2")
                {
                    gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                    gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                    gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

                }
            if (gameObject.transform.parent.name == "3")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
            if (gameObject.transform.parent.name == "4")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
            if (gameObject.transform.parent.name == "5")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
            if (gameObject.transform.parent.name == "6")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
            if (gameObject.transform.parent.name == "7")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
            if (gameObject.transform.parent.name == "8")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);

            }
        }

    }
}
