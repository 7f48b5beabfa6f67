/*
 * Renders one slash-separated move record as a row, either as a plain start label or as an avatar
 * with move text. InitItem and SetItem give the same result, and both record the raw string and
 * index on the row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBig2GameMoveItem : MonoBehaviour
{
	[SerializeField]
	private Text gameStart;
	[SerializeField]
	private Text playMove;
	[SerializeField]
	private Image head;
	[SerializeField]
	private GameObject infoParent;
	[HideInInspector]
	public string mFixPlayInfo;
	[HideInInspector]
	public int mCurNum;

	public void InitItem(string fixPlayInfo, int num)
	{
		// Naming the GameObject after its index lets the row be told apart by name in the
		// hierarchy.
		base.transform.name = num.ToString();
		this.mCurNum = num;
		this.mFixPlayInfo = fixPlayInfo;
		string[] array = fixPlayInfo.Split('/');
		if (array[0] == "*")
		{
			this.infoParent.SetActive(false);
			this.gameStart.gameObject.SetActive(true);
			this.gameStart.text = array[1];
		}
		else
		{
			this.infoParent.SetActive(true);
			this.gameStart.gameObject.SetActive(false);
			// A "*1" prefix shifts the fields by one, so "*1/5/Pass" shows avatar 5 with "Pass".
			if (array[0] == "*1")
			{
				this.head.sprite = HallMainControl.GetAvatarTexture(int.Parse(array[1]));
				this.playMove.text = array[2];
			}
			else
			{
				// The first field must parse as an integer, or int.Parse throws.
				this.head.sprite = HallMainControl.GetAvatarTexture(int.Parse(array[0]));
				this.playMove.text = array[1];
			}
		}
	}

	public void SetItem(string fixPlayInfo, int num)
	{
		base.transform.name = num.ToString();
		this.mCurNum = num;
		this.mFixPlayInfo = fixPlayInfo;
		string[] array = fixPlayInfo.Split('/');
		if (array[0] == "*")
		{
			this.infoParent.SetActive(false);
			this.gameStart.gameObject.SetActive(true);
			this.gameStart.text = array[1];
			return;
		}
		this.infoParent.SetActive(true);
		this.gameStart.gameObject.SetActive(false);
		if (array[0] == "*1")
		{
			this.head.sprite = HallMainControl.GetAvatarTexture(int.Parse(array[1]));
			this.playMove.text = array[2];
			return;
		}
		this.head.sprite = HallMainControl.GetAvatarTexture(int.Parse(array[0]));
		this.playMove.text = array[1];
	}
}
