/*
 * Runs the peripherals shop and settings screen. Start keeps the gold label refreshed and loads
 * three item types from the publicmaterials table into Al1, Al2 and Al3. It then builds one card
 * per row into the matching Pos container. Cards call way to open a Buy alert, and sliders call
 * OnValue to switch music or sound on and off. The back button commits the pending static
 * selections to the player profile before closing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IntegratedPeripherals : UIAlertLayer{
	/// <summary>
	/// 当前数据库字段
	/// </summary>
	public static string HandDataNumberFake;
	public static string MeatDataNumberFake;
	public static string PersonDataNumberFake;
	/// <summary>
	/// 返回主页面按钮
	/// </summary>
	public Button GoBack;
	/// <summary>
	/// Obj[k] is the card template and Pos[k] its container for item type k + 1, matching the data
	/// argument of ArrayListDispose.
	/// </summary>
	public GameObject[] Obj;
	public GameObject[] Pos;
	public Slider Music;
	public Slider SoundEffect;
	public Text Checkgold;
    /// <summary>
    /// 数据集合
    /// </summary>
    public ArrayList Al1;
	public ArrayList Al2;
	public ArrayList Al3;

	// Use this for initialization
	void Start () {
		// way1 reschedules itself, so the gold label is refreshed about once per second while this
		// object runs coroutines, and it follows purchases made in the Buy alert.
		way1();
		dbAccess dbAccess = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
		dbAccess.OpenDB("test3.db");
		//0序列 1item名字 2类型 3解锁显示 4价格 5图片  6文件路径 7 物件标识 
		 Al1 = dbAccess.SingleSelectWhere("SELECT * FROM publicmaterials  WHERE type='1'");
		 Al2 = dbAccess.SingleSelectWhere("SELECT * FROM publicmaterials  WHERE type='2'");
		 Al3 = dbAccess.SingleSelectWhere("SELECT * FROM publicmaterials  WHERE type='3'");

		dbAccess.CloseDB();


		ArrayListDispose(Al1, 0);
		ArrayListDispose(Al2, 1);
		ArrayListDispose(Al3, 2);
		//增加点击事件
		GoBack.onClick.AddListener(delegate () {

			// Each loop commits a pending choice only when a row with that column 7 value exists
			// and its column 3 is "2". That is the same value ArrayListDispose uses to mark a card
			// as no longer buyable; otherwise the stored profile value stays unchanged. The
			// profile is saved once per committed type.
			for (int i = 0; i < Al1.Count; i++)
            {
				string[] Adata = (string[])Al1[i];
                if (Adata[7]== HandDataNumberFake)
                {
                    if (Adata[3] == "2")
                    {
						_playerCache._playerData.HandDataNumber = HandDataNumberFake;
						_playerCore.saveProfile();
						break;
					}
                }
            }
			for (int i = 0; i < Al2.Count; i++)
			{
				string[] Adata = (string[])Al2[i];
				if (Adata[7] == MeatDataNumberFake)
				{
					if (Adata[3] == "2")
					{
						_playerCache._playerData.MeatDataNumber = MeatDataNumberFake;
						_playerCore.saveProfile();
						break;
					}
				}
			}
			for (int i = 0; i < Al3.Count; i++)
			{
				string[] Adata = (string[])Al3[i];
				if (Adata[7] == PersonDataNumberFake)
				{
					if (Adata[3] == "2")
					{
						_playerCache._playerData.PersonDataNumber = PersonDataNumberFake;
						_playerCore.saveProfile();
						break;
					}
				}
			}

			_maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);

		});
	}
	/// <summary>
	/// Copies the gold count into the label, then starts a coroutine that calls way1 again after
	/// one second, forming a repeating refresh.
	/// </summary>
	void way1() {
        Checkgold.text = _playerCache._playerData.Checkgold.ToString();
		StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
			way1();
		}, 1f));
	}
	// Update is called once per frame
	void Update(){
	}
	/// <summary>
	/// Fills one container from query rows. It clones Obj[data] into Pos[data] and sets a fixed
	/// background and the picture named by column 5. It writes name column 1, price column 4, and
	/// column 0 into the hidden Text child that way passes on. Clones are named A_0, A_1 and so on
	/// in row order.
	/// </summary>
	public void ArrayListDispose(ArrayList Al,int data) {
		for (int i = 0; i < Al.Count; i++)
		{
			string[] str = (string[])Al[i];
			GameObject obj1 = Instantiate(Obj[data]);
			obj1.transform.SetParent(Pos[data].transform, true);
			obj1.transform.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)Resources.Load("picture/getthecheesetosickbay/0000020"));
			//人物
			obj1.transform.Find("Image").GetComponent<Image>().sprite = ChangeToSprite((Texture2D)Resources.Load("picture/picture/" + str[5]));

			//价格
			obj1.transform.Find("name").GetComponent<Text>().text = str[1];
			obj1.transform.Find("price").GetComponent<Text>().text = str[4];
			obj1.transform.Find("Text").GetComponent<Text>().text = str[0];
			obj1.SetActive(true);
			obj1.name = "A_"+i.ToString();
			obj1.transform.localScale = new Vector3(1, 1, 1);
			//单选数据处理
			if (str[3] == "2") {
				obj1.transform.Find("Image1").gameObject.SetActive(false);
				obj1.GetComponent<Button>().enabled = false;
			}
            else
            {
				obj1.transform.Find("Image1").gameObject.SetActive(true);
				obj1.GetComponent<Button>().enabled = true;
			}
		}
	}
	public void way(GameObject skin)
	{
		// int.Parse throws if the price label is not a whole number. A price equal to the gold
		// count counts as affordable: price 50 with 50 gold sends bool true, with 40 gold sends
		// false. Both branches open the same Buy alert with the same keys.
		if (int.Parse(skin.transform.Find("price").GetComponent<Text>().text) <= _playerCache._playerData.Checkgold){
            Hashtable param1 = new Hashtable();
            param1.Add("Textname", skin.transform.Find("name").GetComponent<Text>().text);
            param1.Add("Textprice", skin.transform.Find("price").GetComponent<Text>().text);
            param1.Add("TextImage", skin.transform.Find("Text").GetComponent<Text>().text);
            param1.Add("bool", true);
            _maskLayer.ShowOnlyAlert(kAlertTypes.Buy, param1);
        }
        else
        {
			Hashtable param = new Hashtable();
			param.Add("Textname", skin.transform.Find("name").GetComponent<Text>().text);
			param.Add("Textprice", skin.transform.Find("price").GetComponent<Text>().text);
			param.Add("TextImage", skin.transform.Find("Text").GetComponent<Text>().text);
			param.Add("bool", false);
			_maskLayer.ShowOnlyAlert(kAlertTypes.Buy, param);
		}

	}
	//单选按钮封装
	public void OnValue(Slider obj)
	{
		// Treats the slider as an on/off switch whose state is the active flag of its GameObject
		// child. Moving an on slider below 1 snaps it to 0 and mutes; moving an off slider above 0
		// snaps it to 1 and unmutes. The slider name picks sound effects (BGMMixer) or music
		// (BGMMusic). -100 and 0 are decibel values for the exposed VolumeMaster parameter.
		if (obj.enabled)
        {
            if (obj.value < 1 && obj.transform.Find("GameObject").gameObject.activeSelf)
            {
				obj.value = 0;
				obj.transform.Find("GameObject").gameObject.SetActive(false);
				//设定音量大小   //静音 声音
				if (obj.gameObject.name== "SoundEffect")
				{
					_playerCache._playerData.isSoundEffect = false;
					_playerCore.saveProfile();
					_gameManager.BGMMixer.SetFloat("VolumeMaster", -100);
				}
				else if (obj.gameObject.name == "Music")
                {
					_playerCache._playerData.isMusic = false;
					_playerCore.saveProfile();
					_gameManager.BGMMusic.SetFloat("VolumeMaster", -100);
				}
			}
            else if (obj.value > 0 && !obj.transform.Find("GameObject").gameObject.activeSelf)
            {
				obj.value = 1;
				obj.transform.Find("GameObject").gameObject.SetActive(true);
				if (obj.gameObject.name == "SoundEffect")
				{
					_playerCache._playerData.isSoundEffect = true;
					_playerCore.saveProfile();
					_gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
				}
				else if (obj.gameObject.name == "Music")
				{
					_playerCache._playerData.isMusic = true;
					_playerCore.saveProfile();
					_gameManager.BGMMusic.SetFloat("VolumeMaster", 0);
				}
			}
			// Turns the slider off so further drags are ignored until the coroutine below enables
			// it again. That coroutine is started on every call and runs after 0.36 seconds.
			obj.enabled = false;
		}

		StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
			obj.enabled = true;
		},0.36f));
    }
}
