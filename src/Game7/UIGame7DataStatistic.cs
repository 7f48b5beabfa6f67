using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Statistic 二级界面：每个号码出现的次数
	public class UIGame7DataStatistic : UIGame7DataBase
	{
		[SerializeField] private Text[] mCountTexts;

		public void Init()
		{
			for (int i = 0; i < mCountTexts.Length; i++)
			{
				mCountTexts[i].text = "0";
			}
		}

		/// <summary>
		/// int[]，按号码顺序
		/// </summary>
		public void SetData(object counts)
		{
			int[] data = (int[])counts;
			// Stops at the shorter array, so texts past data keep their old value, such as Init's
			// "0".
			for (int i = 0; i < mCountTexts.Length && i < data.Length; i++)
			{
				mCountTexts[i].text = data[i].ToString();
			}
		}
	}
}
