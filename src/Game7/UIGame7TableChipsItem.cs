using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Game7 一种表格（24/36/50）的格子
	/// 横竖两套格子的子节点顺序相同：先 mNumberCount 个数字格子，后面是额外下注格子；
	/// 每个格子有 Button 和子节点 chip(Image) count(Text) blue(Image)
	public class UIGame7TableChipsItem : MonoBehaviour
	{
		#region 变量
		[SerializeField] UIGame7TableChips mTableChips;
		[SerializeField] RectTransform mRectH;
		[SerializeField] RectTransform mRectV;
		[SerializeField] int mNumberCount;
		[SerializeField] RectTransform[] mSpecialTransforms;	//3D时反向旋转，保持正对屏幕
		public Action<int> onNumberClickEvent;
		public Action<int> onExternClickEvent;
		bool mIsBetting;
		List<GameObject> mHighLights = new List<GameObject>();
		#endregion

		#region 函数
		/// <summary>
		/// 绑定格子点击，重复调用不会重复绑定
		/// </summary>
		public void Init()
		{
			InitCells(mRectH);
			InitCells(mRectV);
		}

		private void InitCells(RectTransform a)
		{
			for (int i = 0; i < a.childCount; i++)
			{
				// A copy per pass, so each closure keeps its own cell index.
				int index = i;
				Button btn = a.GetChild(i).GetComponent<Button>();
				// Also drops any other listener on these buttons.
				btn.onClick.RemoveAllListeners();
				btn.onClick.AddListener(() => HandleCellClick(index));
			}
		}

		/// <summary>
		/// 只有下注中才响应点击
		/// </summary>
		private void HandleCellClick(int a)
		{
			if (!mIsBetting)
			{
				return;
			}
			// Cells below mNumberCount are numbers; the rest map to extern indexes from 0, e.g.
			// mNumberCount 24 and child 26 give extern 2.
			if (a < mNumberCount)
			{
				onNumberClickEvent(a);
			}
			else
			{
				onExternClickEvent(a - mNumberCount);
			}
		}

		public void SetBetStatus(bool a)
		{
			mIsBetting = a;
		}

		public RectTransform GetHorizontalRect()
		{
			return mRectH;
		}

		public RectTransform GetVerticalRect()
		{
			return mRectV;
		}

		/// <summary>
		/// 设置格子 a 的下注：b 已下注，c 本次新下注（蓝色底），d 格子总额，e 下注出错
		/// </summary>
		public void SetOneBetCount(int a, long b, long c, long d, bool e)
		{
			// a is the child index, the same in both layouts, so both stay in step.
			SetCellBet(mRectH.GetChild(a), b, c, d, e);
			SetCellBet(mRectV.GetChild(a), b, c, d, e);
		}

		private void SetCellBet(Transform a, long b, long c, long d, bool e)
		{
			Image chip = a.Find("chip").GetComponent<Image>();
			chip.sprite = mTableChips.GetChipsImg(b, c, chip, e);
			// Negative b or c count as zero; an error shows the chip even with no bet.
			chip.gameObject.SetActive(e || Math.Max(b, 0) + Math.Max(c, 0) > 0);
			// Blank when the total is zero or below.
			a.Find("count").GetComponent<Text>().text = d > 0 ? Utility.GetCurrencyString(d) : "";
			Image blue = a.Find("blue").GetComponent<Image>();
			blue.sprite = mTableChips.GetBlueSprite();
			// Blue only for a positive new bet.
			blue.gameObject.SetActive(c > 0);
		}

		/// <summary>
		/// 清空所有格子的筹码、数额和蓝色底
		/// </summary>
		public void ClearAllBet()
		{
			foreach (RectTransform rect in new[] { mRectH, mRectV })
			{
				for (int i = 0; i < rect.childCount; i++)
				{
					rect.GetChild(i).Find("chip").gameObject.SetActive(false);
					rect.GetChild(i).Find("count").GetComponent<Text>().text = "";
					rect.GetChild(i).Find("blue").gameObject.SetActive(false);
				}
			}
		}

		public void RemoveAllBlueImg()
		{
			foreach (RectTransform rect in new[] { mRectH, mRectV })
			{
				for (int i = 0; i < rect.childCount; i++)
				{
					rect.GetChild(i).Find("blue").gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 在横竖两套表格的格子 b 上各放一个高亮 a 的复制
		/// </summary>
		public void SetHighLightImage(GameObject a, int b, bool c)
		{
			foreach (RectTransform rect in new[] { mRectH, mRectV })
			{
				// Copies of a are made and tracked, so RemoveAllHighLight destroys only these; c
				// sets both copies' active state.
				GameObject go = Instantiate(a, rect.GetChild(b));
				go.SetActive(c);
				mHighLights.Add(go);
			}
		}

		public void RemoveAllHighLight()
		{
			foreach (GameObject go in mHighLights)
			{
				Destroy(go);
			}
			// Destroy waits for the frame's end, but the list is emptied now so a later call does
			// not destroy them again.
			mHighLights.Clear();
		}

		public void Set3DSpecialTransform(bool a)
		{
			Vector3 r = UIGame7Config.Table3DRotationH;
			foreach (RectTransform t in mSpecialTransforms)
			{
				// With only x set (30), negating gives the exact inverse, -30° on x, cancelling
				// the table's tilt.
				t.localRotation = a ? Quaternion.Euler(-r.x, -r.y, -r.z) : Quaternion.identity;
			}
		}
		#endregion
	}
}
