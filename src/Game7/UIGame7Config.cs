using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Game7 配置
	public static class UIGame7Config
	{
		public const float TweenTime = 0.5f;											//表格3D动画时间
		public static readonly Vector3 Table3DPositionH = new Vector3(0f, 60f, 0f);
		public static readonly Vector3 Table3DPositionV = new Vector3(0f, 40f, 0f);
		public static readonly Vector3 Table3DRotationH = new Vector3(30f, 0f, 0f);
		public static readonly Vector3 Table3DScaleH = new Vector3(0.9f, 0.9f, 1f);
		public static readonly Vector3 Table3DScaleV = new Vector3(0.95f, 0.95f, 1f);

		/// <summary>
		/// 文字超出宽度时缩小字号，最大为 b
		/// </summary>
		public static void AutoFixTextSize(Text a, int b)
		{
			a.fontSize = b;
			// Shrinks one point at a time until the preferred width fits sizeDelta.x; stops at 1
			// even if it never fits.
			while (a.fontSize > 1 && a.preferredWidth > a.rectTransform.sizeDelta.x)
			{
				a.fontSize--;
			}
		}
	}
}
