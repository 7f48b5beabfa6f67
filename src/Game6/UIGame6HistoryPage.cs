using UnityEngine;
namespace Game6{
	/// <summary>
	/// 投注記錄頁面
	/// </summary>
	public class UIGame6HistoryPage : MonoBehaviour {
		/// <summary>
		/// 一筆投注記錄
		/// </summary>
		public class HistoryItem {
			public int[] Card;
		}
	}
}
