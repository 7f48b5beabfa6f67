using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Payout 二级界面，第二个用作限红表
	public class UIGame7DataPayout : UIGame7DataBase
	{
		[SerializeField] private Text[] mLineTexts;		//每行一个

		/// <summary>
		/// 按行显示 string[]，多余的行清空
		/// </summary>
		public void SetData(object lines)
		{
			// The cast throws if lines is not a string[]; extra entries past mLineTexts.Length are
			// dropped.
			string[] data = (string[])lines;
			for (int i = 0; i < mLineTexts.Length; i++)
			{
				mLineTexts[i].text = i < data.Length ? data[i] : "";
			}
		}
	}
}
