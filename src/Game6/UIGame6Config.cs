using UnityEngine;
namespace Game6{
	/// <summary>
	/// 七張撲克的頁面名稱與顯示設定
	/// </summary>
	public static class UIGame6Config {
		public const string S_GAME6_TIPSPAGE = "UIGame6TipsPage";
		public const string S_GAME6_TISHIPAGE = "UIGame6TishiPage";
		public const string S_GAME6_RULERPAGE = "UIGame6RulerPage";
		public const string S_GAME6_EDITFULPAGE = "UIGame6EditFULPage";
		public const string S_GAME6_CHIPSPAGE = "UIGame6ChipsPage";

		/// <summary>
		/// The round's number as the table shows it, for example 1234 as "PERIODE 00001234".
		/// </summary>
		public static string GetPeriodeStr(int uniqueId){
			return "PERIODE " + uniqueId.ToString ("D8");
		}

		/// <summary>
		/// The sport view's images of a card id: n indexes the rank (0 for A up to 12 for K), m the
		/// suit (D, H, C, S), and the label is red for D and H, black for C and S. An id outside
		/// the four blocks of 13 (1-13, 17-29, 33-45, 49-61) gives -1 for both and white.
		/// </summary>
		public static void GetSportModeImage(int cardValue, out int n, out int m, out Color lableColor){
			int suit = (cardValue - 1) / 16;
			int rank = (cardValue - 1) % 16;
			if (cardValue < 1 || suit > 3 || rank > 12) {
				n = -1;
				m = -1;
				lableColor = Color.white;
				return;
			}
			n = rank;
			m = suit;
			lableColor = suit < 2 ? Color.red : Color.black;
		}
	}
}
