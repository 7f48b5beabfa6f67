/*
 * Opens a bank detail page when a record row is clicked. It reads the text of the parent's "time"
 * child, keeps the part before the first space, and asks the lobby manager for the lobby or
 * number-game page, depending on the stored source.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal sealed class UIBankRecordPageWlClick : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// Until a setter runs, this holds the enum default, Lobby.
	/// </summary>
	private UIBankRecordPageWlClick.RecordSource source;

	internal void SetSource(UIBankRecordPageWlClick.RecordSource value)
	{
		this.source = value;
	}

	internal void SetRecordSource(UIBankRecordPageWlClick.RecordSource value)
	{
		this.source = value;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.pointerEnter != null)
		{
			// The parent must have a child named "time" with a Text component.
			string text = base.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(SoundType.Click);
			// "12 34" becomes "12"; text without a space is kept whole.
			text = text.Split(' ')[0];
			switch (this.source)
			{
			case UIBankRecordPageWlClick.RecordSource.Lobby:
				LMMonoSingleton<LobbyManager>.GetInstance().ShowLobbyBankDetail(UIPageType.Lobby_BankDetail, text, 1);
				break;
			case UIBankRecordPageWlClick.RecordSource.NumberGame:
				Debug.Log("cur is number game 。。。。 ");
				LMMonoSingleton<LobbyManager>.GetInstance().ShowNumberGameBankDetail(UIPageType.NumberGame_BankDetail, text, 1);
				break;
			}
		}
	}

	/// <summary>
	/// Runs the same steps as OnPointerClick, for callers outside the event system.
	/// </summary>
	public void HandleClick(PointerEventData eventData)
	{
		if (eventData.pointerEnter != null)
		{
			string text = base.gameObject.transform.parent.Find("time").GetComponent<Text>().text;
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(SoundType.Click);
			text = text.Split(' ')[0];
			switch (this.source)
			{
			case UIBankRecordPageWlClick.RecordSource.Lobby:
				LMMonoSingleton<LobbyManager>.GetInstance().ShowLobbyBankDetail(UIPageType.Lobby_BankDetail, text, 1);
				break;
			case UIBankRecordPageWlClick.RecordSource.NumberGame:
				Debug.Log("cur is number game 。。。。 ");
				LMMonoSingleton<LobbyManager>.GetInstance().ShowNumberGameBankDetail(UIPageType.NumberGame_BankDetail, text, 1);
				break;
			}
		}
	}

	internal enum RecordSource
	{
		Lobby,
		NumberGame
	}
}
