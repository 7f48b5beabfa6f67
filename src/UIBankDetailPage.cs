using UnityEngine;

/// <summary>
/// The bank's detail of one day, in the lobby or a number game.
/// </summary>
public class UIBankDetailPage : MonoBehaviour
{
	public string mDate;
	public int mPageIndex;

	public void ShowDetail(string date, int pageIndex)
	{
		mDate = date;
		mPageIndex = pageIndex;
	}
}
