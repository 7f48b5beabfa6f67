/*
 * Fills one row of a betting history list from a history record. It copies the record's card
 * values into a list, writes localized titles plus values into the text fields, then shows one
 * card image per value and hides the spare image slots. SetHistoryItem and SetHistoryItemData do
 * the same thing. Both leave the texts and images untouched when the record's Card array is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace Game6{
	/// <summary>
	/// 投注記錄物件
	/// </summary>
	public class UIGame6HistoryPageItem : MonoBehaviour {
		/// <summary>
		/// Card sprites looked up by card value, so each value in a record must be a valid index
		/// into this array.
		/// </summary>
		[SerializeField]
		private Sprite[] mCardSprite;
		/// <summary>
		/// Card image slots in display order; their count caps how many cards can show.
		/// </summary>
		[SerializeField]
		private Image[] mCardImage;
		[SerializeField]
		private Text mPlayerText;
		[SerializeField]
		private Text mTypeText;
		[SerializeField]
		private Text mBetText;
		[SerializeField]
		private Text mScoreText;
		[SerializeField]
		private Text mDateText;
		/// <summary>
		/// Copy of the current record's card values, rebuilt on every set call.
		/// </summary>
		private List<int> mCardList;
		/// <summary>
		/// 設定歷史投注資訊
		/// </summary>
		/// <param name="historyItem"></param>
		public void SetHistoryItem(UIGame6HistoryPage.HistoryItem historyItem){
			// The list is replaced even when Card is null, so a null record clears the stored list
			// but keeps the previous texts and images on screen.
			mCardList = new List<int>();
			if (historyItem.Card != null) {
				for (int i = 0; i < historyItem.Card.Length; i++) {
					mCardList.Add (historyItem.Card [i]);
				}
				SetInfo ();
				SetCardType (mCardList);
			}
		}
		/// <summary>
		/// 設定牌組
		/// </summary>
		/// <param name="cardRule"></param>
		private void SetCardType(List<int> cardRule){
			// Example: with five slots and three cards, slots 0 to 2 show the sprites for those
			// cards and slots 3 and 4 are hidden; an empty list hides every slot.
			for (int i = 0; i < mCardImage.Length; i++) {
				if (i < cardRule.Count) {
					mCardImage [i].gameObject.SetActive (true);
					mCardImage [i].sprite = mCardSprite [cardRule [i]];
				} else {
					mCardImage [i].gameObject.SetActive (false);
				}
			}
		}
		/// <summary>
		/// Drops references to the sprites, images and list when the row is destroyed.
		/// </summary>
		void OnDestroy(){
			mCardSprite = null;
			mCardImage = null;
			mCardList = null;
		}

		/// <summary>
		/// Same per-slot show and hide rule as SetCardType.
		/// </summary>
		private void SetCard(List<int> cardRule){
			for (int i = 0; i < mCardImage.Length; i++) {
				if (i < cardRule.Count) {
					mCardImage [i].gameObject.SetActive (true);
					mCardImage [i].sprite = mCardSprite [cardRule [i]];
				} else {
					mCardImage [i].gameObject.SetActive (false);
				}
			}
		}
		/// <summary>
		/// 顯示投注歷史訊表頁面
		/// </summary>
		private void SetInfo(){
			mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
			// Each field gets a localized title followed by its value.
			mTypeText.text = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_TIPE) +
			LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORY_4Kf);
			mBetText.text = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_BET) +
				CreditExchange.GetCurrencyStr (20181123);
			mScoreText.text = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_SCORE) +
				CreditExchange.GetCurrencyStr (2200);
			mDateText.text = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_DATE) +
			"8102/9/28";
			// Sets the player text width to its preferred width and keeps the current height, so
			// the rect fits the text on one line.
			mPlayerText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mPlayerText.preferredWidth, mPlayerText.GetComponent<RectTransform> ().sizeDelta.y);
		}
		/// <summary>
		/// 顯示投注歷史資訊
		/// </summary>
		private void ShowInfo(){
			mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
			string typeTitle = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_TIPE);
			mTypeText.text = typeTitle + LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORY_4Kf);
			string betTitle = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_BET);
			mBetText.text = betTitle + CreditExchange.GetCurrencyStr (20181123);
			string scoreTitle = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_SCORE);
			mScoreText.text = scoreTitle + CreditExchange.GetCurrencyStr (2200);
			string dateTitle = LMMonoSingleton<LocManager>.GetInstance ().GetText (c.KEY_GAME6_HISTORYPAGE_DATE);
			mDateText.text = dateTitle + "8102/9/28";
			float height = mPlayerText.GetComponent<RectTransform> ().sizeDelta.y;
			mPlayerText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mPlayerText.preferredWidth, height);
		}
		private void MoveToCenter(){
		}

		/// <summary>
		/// 設定顯示資訊 
		/// </summary>
		/// <param name="historyData"></param>
		public void SetHistoryItemData(UIGame6HistoryPage.HistoryItem historyData){
			// Same steps and null rule as SetHistoryItem.
			mCardList = new List<int>();
			if (historyData.Card != null) {
				for (int i = 0; i < historyData.Card.Length; i++) {
					mCardList.Add (historyData.Card [i]);
				}
				SetInfo ();
				SetCardType (mCardList);
			}
		}

		public UIGame6HistoryPageItem ()
		{
		}

		// Use this for initialization
		private void Start () {
			
		}

		private void ClearReferences(){
			mCardSprite = null;
			mCardImage = null;
			mCardList = null;
		}
	}
}
