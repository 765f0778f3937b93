/*
 * Builds the illustrated handbook screen. Start reads every row of the illustratedHandbook table
 * and splits the rows into pages of nine. It clones page containers under Pos, puts one card per
 * row inside each page, and sets each card's texts and lock look through state. Each card keeps
 * its kAlert state name and its row's column 0 in hidden text children. When a card is pressed,
 * pop_up reads them back to choose and fill the detail alert.
 */
using FScrollPage;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class IllustratedHandbook : UIAlertLayer
{
    /// <summary>
    /// 数据分页数量
    /// </summary>
    public static int PaginationData = 1;
	/// <summary>
	/// Page count worked out in Start: the row count divided by nine, rounded up.
	/// </summary>
	public int DataPagination = 0;
	/// <summary>
	/// 返回主页面按钮
	/// </summary>
	public Button GoBack;
	/// <summary>
	/// 提示键  S
	/// </summary>
	public GameObject Hint;
	/// <summary>
	/// Query result from Start; each element is one table row, cast to string[] when read.
	/// </summary>
	private ArrayList AList;
	public GameObject Obj;
	public GameObject Pos;
	/// <summary>
	/// 修改游戏币数量
	/// </summary>
	public Text Checkgold;
	/// <summary>
	/// Exclusive upper row index for the page being filled in Start, clamped to the row count on
	/// the last page.
	/// </summary>
	public int gameOBJ;

	// Use this for initialization
	void Start ()
	{
		Checkgold.text = _playerCache._playerData.Checkgold.ToString();
		//增加点击事件
		GoBack.onClick.AddListener(delegate () {
			_maskLayer.RemoveOnlyAlert(kAlertTypes.IllustratedHandbook);
		});
		dbAccess dbAccess = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
		dbAccess.OpenDB("test3.db");

		AList = dbAccess.SingleSelectWhere("SELECT * FROM illustratedHandbook");

		dbAccess.CloseDB();
		// Rounds the page count up. 20 rows give 20 % 9 = 2, so 20 / 9 + 1 = 3 pages; 18 rows give
		// exactly 2; 0 rows give 0 pages and no cards.
		if (AList.Count % 9 == 0)
        {
			DataPagination = AList.Count / 9;
		}
        else
        {
			DataPagination = AList.Count / 9 + 1;
		}
		// Starts at 1 because the fill loop below reads page 1 from child index 0, so Pos must
		// already hold one page. With 3 pages this adds clones named k_2 and k_3 at child indices
		// 1 and 2.
		for (int i = 1; i < DataPagination; i++)
        {
			GameObject obj= Instantiate(Obj);
			obj.transform.SetParent(Pos.transform, true);
			obj.name = "k_" + (i+1).ToString();
		}

		//生成容器 然后对内容注入数据 
        for (int i =1; i <DataPagination+1; i++)
        {
			// For 20 rows, page 1 takes rows 0 to 8 and page 2 takes rows 9 to 17. Page 3 gets
			// gameOBJ 27 clamped to 20, so it takes only rows 18 and 19.
			gameOBJ = i * 9;
			if (gameOBJ>AList.Count)
            {
				gameOBJ = AList.Count;
			}
            for (int j = i*9-9; j < gameOBJ; j++)
            {
				// Each card is cloned from the first grandchild of the page's first child. That
				// grandchild acts as the template and is never filled itself; the clone is
				// parented beside it and activated.
				GameObject obj1 = Instantiate(Pos.transform.GetChild(i-1).GetChild(0).GetChild(0).gameObject);
				obj1.transform.SetParent(Pos.transform.GetChild(i - 1).GetChild(0), true);
				obj1.SetActive(true);
				// Reset after SetParent with worldPositionStays true. That call keeps the world
				// scale, which would shrink or stretch the card under a scaled parent.
				obj1.transform.localScale = new Vector3(1, 1, 1);
				//对应数据库字段  目标 name  lockShow  unlockShow
				string[] str1 = (string[])AList[j];
				obj1.transform.Find("5_").GetComponent<Text>().text = str1[5];
				obj1.transform.Find("Text").GetComponent<Text>().text = str1[4];
				obj1.transform.Find("Text1").GetComponent<Text>().text = str1[0];
				// Column 4 holds a kAlert name. It is also copied into the card's Text child, so
				// pop_up can parse it again later.
				kAlert ka = define.ParseEnum<kAlert>(str1[4]);
				state(ka, obj1.GetComponent<Image>(), str1);
			}
        }
		//设定分页的页数
		Pos.transform.parent.GetComponent<FScrollPage.FScrollPage>().Init(PaginationData - 1);
	}
	/// <summary>
	/// Sets a card's look from its state. Lock shows the 3_1 and 4_1 children and hides 3_ and 4_;
	/// Unlock and PassABarrier do the reverse. In every case 3_ gets column 3 for the Chinese build
	/// or column 6 otherwise, and 4_ gets column 7, so hidden labels still carry the text pop_up
	/// reads. Only PassABarrier loads a picture, named by column 2 under the illustratedHandbook
	/// resources folder. Any other state leaves the card as cloned.
	/// </summary>
	private void state(kAlert KA, Image mg, string[] al)
	{
        switch (KA)
        {
            case kAlert.Lock:
				mg.gameObject.transform.Find("3_").gameObject.SetActive(false);
				mg.gameObject.transform.Find("4_").gameObject.SetActive(false);
				mg.gameObject.transform.Find("3_1").gameObject.SetActive(true);
				mg.gameObject.transform.Find("4_1").gameObject.SetActive(true);
				if (define.isChineseVersion)//更改系统语言
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
				}
				else
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];
				}
				mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];
				break;
            case kAlert.Unlock:
				mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
				mg.gameObject.transform.Find("4_").gameObject.SetActive(true);
				mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
				mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);
				if (define.isChineseVersion)//更改系统语言
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
				}
				else
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];
				}
				mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];
				break;
            case kAlert.PassABarrier:
				mg.gameObject.transform.Find("0").GetComponent<Image>().sprite = ChangeToSprite((Texture2D)Resources.Load("picture/mainInterface/illustratedHandbook/"+ al[2]));
				mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
				mg.gameObject.transform.Find("4_").gameObject.SetActive(true);
				mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
				mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);
				if (define.isChineseVersion)//更改系统语言
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
				}
				else
				{
					mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];
				}
				mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];
				break;
		}

	}
	/// <summary>
	/// Handler for a pressed card. It parses the card's Text child back into a kAlert and packs the
	/// card's labels into a Hashtable for the next alert. Lock goes to MapBouncedT, with key 4
	/// holding the card's Text1 value, which MapBouncedT parses as the row id to unlock. Unlock and
	/// PassABarrier go to MapBounced, and only PassABarrier adds the card sprite under key 3.
	/// </summary>
	public void pop_up(GameObject obj)
	{
		kAlert KA = define.ParseEnum<kAlert>(obj.transform.Find("Text").GetComponent<Text>().text);
		Hashtable param = new Hashtable();
        switch (KA)
        {
			//字段解析
			//0 可点击  不可点击 1 其他 2 解锁文字 3  解锁价格 图片 4 物体名称

            case kAlert.Lock:
				// The receiving alert parses key 0 as a kAlert, so the string set here picks the
				// branch it takes there.
				param.Add("0", "1");
				param.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
				param.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
				param.Add("4", obj.transform.Find("Text1").GetComponent<Text>().text);
				_maskLayer.ShowOnlyAlert(kAlertTypes.MapBouncedT, param);
				break;
            case kAlert.Unlock:
				param.Add("0", "1");
				param.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
				param.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
				_maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, param);
				break;
            case kAlert.PassABarrier:
				// Uses a different key 0 value from the Lock and Unlock cases; MapBounced branches
				// on that value.
				param.Add("0", "2");
				param.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
				param.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
				param.Add("3", obj.transform.Find("0").GetComponent<Image>().sprite);
				_maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, param);
				break;
		}

	}

    // Update is called once per frame
    void Update ()
	{
	
	}
}
