/*
 * Shows the handbook entry detail alert from the Hashtable passed in Param. Key 0 chooses a kAlert
 * branch, keys 1 and 2 fill the 3_ and 4_ labels, and key 3 supplies a sprite. All lookups are
 * under the alert's first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapBounced : UIAlertLayer{

	public Button cancel;

	// Use this for initialization
	void Start () {
		//增加点击事件
		cancel.onClick.AddListener(delegate() {
			_maskLayer.RemoveOnlyAlert(kAlertTypes.MapBounced);
		});

		// Lock only swaps which labels are visible and ignores keys 1 to 3. Unlock also writes
		// keys 1 and 2 into the labels, and PassABarrier further sets the picture from key 3, cast
		// to Sprite.
		kAlert ka = define.ParseEnum<kAlert>((string)Param["0"]);
		//标准解锁 仅文字显示
        switch (ka)
        {
            case kAlert.Lock:
				transform.GetChild(0).Find("3_").gameObject.SetActive(false);
				transform.GetChild(0).Find("4_").gameObject.SetActive(false);
				transform.GetChild(0).Find("3_1").gameObject.SetActive(true);
				transform.GetChild(0).Find("4_1").gameObject.SetActive(true);
				break;
            case kAlert.Unlock:
				transform.GetChild(0).Find("3_").gameObject.SetActive(true);
				transform.GetChild(0).Find("4_").gameObject.SetActive(true);
				transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
				transform.GetChild(0).Find("4_1").gameObject.SetActive(false);
				transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
				transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];
				break;
            case kAlert.PassABarrier:
				transform.GetChild(0).Find("0").GetComponent<Image>().sprite = (Sprite)Param["3"];

				transform.GetChild(0).Find("3_").gameObject.SetActive(true);
				transform.GetChild(0).Find("4_").gameObject.SetActive(true);
				transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
				transform.GetChild(0).Find("4_1").gameObject.SetActive(false);
				transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
				transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];
				break;
		}


	}

    // Update is called once per frame
    void Update ()
	{
	
	}
}
