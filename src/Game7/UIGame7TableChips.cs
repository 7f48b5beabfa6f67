/*
 * Drives a betting table view that can switch between a flat layout and a tilted "3D" layout. Init
 * must run first: it picks one of three chip-item layouts by table type, hides the other two and
 * routes the chosen item's click callbacks to handlers that forward bet indices to
 * UIGame7Root.Instance. Most public methods delegate to CurTableChipsItem, so calling them before
 * Init dereferences null. TableTo3D moves the horizontal and vertical table images together with
 * the chip rects, animated through DOTween or set instantly. GetChipsImg maps a position's total
 * bet onto a chip sprite using the root's blind levels.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Game7 表格筹码
	public class UIGame7TableChips : MonoBehaviour
	{
		#region 变量
		/// <summary>
		/// The mask is visible only in the flat layout; TableTo3D sets it to the opposite of the 3D
		/// flag.
		/// </summary>
		[SerializeField] GameObject mTableMaskGo;
		[SerializeField] GameObject mTableFrameGoH;
		[SerializeField] GameObject mTableFrameGoV;
		[SerializeField] GameObject mTableShaodwGo;
		/// <summary>
		/// Exactly one of these three items is active after Init, matching the table type.
		/// </summary>
		[SerializeField] UIGame7TableChipsItem mTableChipsItem24;
		[SerializeField] UIGame7TableChipsItem mTableChipsItem36;
		[SerializeField] UIGame7TableChipsItem mTableChipsItem50;
		[SerializeField] RectTransform mTableImgH;
		[SerializeField] RectTransform mTableImgV;
		[SerializeField] GameObject mHighLightGo;
		/// <summary>
		/// Index 0 is returned for an empty bet or missing blinds, the last index for a bet below
		/// the first blind or an unmatched CurOneChips, and the middle indices for blind ranges.
		/// </summary>
		[SerializeField] Sprite[] mChipsSprite;
		[SerializeField] Sprite mErrorBetSprite;
		/// <summary>
		/// Null until Init assigns it.
		/// </summary>
		UIGame7TableChipsItem CurTableChipsItem;            //当前表格控制对象
		/// <summary>
		/// In each tween array, slot 0 holds the move tween, 1 the rotate tween and 2 the scale
		/// tween, as filled by TableTo3DTween.
		/// </summary>
		Tweener[] TableTweenersH = new Tweener[3];
		Tweener[] TableTweenersV = new Tweener[3];
		Tweener[] TableChipsTweenersH = new Tweener[3];
		Tweener[] TableChipsTweenersV = new Tweener[3];
		[SerializeField] Sprite mBlueBkgSprite;             //下注的时候出现的主题色图片
		[SerializeField] Sprite mBorderFullSprite;
		[SerializeField] Sprite mBorderTornHSprite;
		[SerializeField] Sprite mBorderTornVSprite;
		#endregion

		#region 函数
		/// <summary>
		/// 隐藏表格遮罩
		/// </summary>
		public void HideTableMask()
		{
			mTableMaskGo.SetActive(false);
		}

		/// <summary>
		/// 清空所有的筹码
		/// </summary>
		public void ClearAllChips()
		{
			CurTableChipsItem.ClearAllBet();
		}

		/// <summary>
		/// 显示表格遮罩
		/// </summary>
		public void ShowTableMask()
		{
			mTableMaskGo.SetActive(true);
		}

		private void Start()
		{

		}

		/// <summary>
		/// 设置遮罩范围，作为上一局遮罩显示
		/// </summary>
		public void SetValueHighLight(int a)
		{
			CurTableChipsItem.SetHighLightImage(mHighLightGo, a, true);
		}

		/// <summary>
		/// 关掉所有动画
		/// </summary>
		private void StopTween()
		{
			// Called before new tweens are created so an unfinished transition does not keep
			// driving the same transforms.
			TableTweenersH[0].Kill();
			TableTweenersH[1].Kill();
			TableTweenersH[2].Kill();
			TableTweenersV[0].Kill();
			TableTweenersV[1].Kill();
			TableTweenersV[2].Kill();
			TableChipsTweenersH[0].Kill();
			TableChipsTweenersH[1].Kill();
			TableChipsTweenersH[2].Kill();
			TableChipsTweenersV[0].Kill();
			TableChipsTweenersV[1].Kill();
			TableChipsTweenersV[2].Kill();
		}

		/// <summary>
		/// 退出释放资源
		/// </summary>
		private void OnDestroy()
		{
			// Drops references to scene objects, sprites and tween arrays when the component is
			// destroyed.
			mTableChipsItem24 = null;
			mTableChipsItem36 = null;
			mTableChipsItem50 = null;
			mTableImgH = null;
			mTableImgV = null;
			mChipsSprite = null;
			mErrorBetSprite = null;
			CurTableChipsItem = null;
			TableTweenersH = null;
			TableTweenersV = null;
			TableChipsTweenersH = null;
			TableChipsTweenersV = null;
			mHighLightGo = null;
			mTableMaskGo = null;
			mTableFrameGoH = null;
			mTableFrameGoV = null;
			mTableShaodwGo = null;
		}

		/// <summary>
		/// 表面3D相关效果控制
		/// </summary>
		private void TableTo3DTween(RectTransform a, Vector2 b, Vector3 c, Vector3 d, Tweener[] e, bool f)
		{
			// f selects a timed DOTween transition of UIGame7Config.TweenTime; otherwise the pose
			// is applied in the same frame and the tween slots keep their old values.
			if (f)
			{
				e[0] = a.DOLocalMove(b, UIGame7Config.TweenTime);
				e[1] = a.DOLocalRotate(c, UIGame7Config.TweenTime);
				e[2] = a.DOScale(d, UIGame7Config.TweenTime);
			}
			else
			{
				a.localPosition = b;
				a.localRotation = Quaternion.Euler(c.x, c.y, c.z);
				a.localScale = d;
			}
		}

		/// <summary>
		/// 处理固定数字下注的点击事件
		/// </summary>
		private void HandleNumberBetClick(int a)
		{
			// Negative indices are logged and dropped without sending anything.
			if (a < 0)
			{
				Debug.LogError("bet index error : " + a);
				return;
			}
			UIGame7Root.Instance.SendNumberClickBet(a);
		}

		/// <summary>
		/// 表不是3D提供给外部修改的
		/// </summary>
		public void TableTo3D(bool a, bool b)
		{
			bool isTo3d = a;
			StopTween();
			Vector2 positionH = isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
			Vector2 positionV = isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;
			// rotationH is a Vector2 that widens to a Vector3 with z = 0 when passed on; the
			// vertical parts always get zero rotation.
			Vector2 rotationH = isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
			Vector3 scaleH = isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
			Vector3 scaleV = isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;
			TableTo3DTween(mTableImgH, positionH, rotationH, scaleH, TableTweenersH, b);
			// The chip rect receives the same pose as its table image so that the chips stay
			// aligned with the cells underneath.
			TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), positionH, rotationH, scaleH, TableChipsTweenersH, b);
			TableTo3DTween(mTableImgV, positionV, Vector3.zero, scaleV, TableTweenersV, b);
			TableTo3DTween(CurTableChipsItem.GetVerticalRect(), positionV, Vector3.zero, scaleV, TableChipsTweenersV, b);
			if (b)
			{
				// This callback is attached to the last tween created, the scale of the vertical
				// chip rect. All tweens share one duration, so the frame, shadow and mask switch
				// when the transition ends.
				TableChipsTweenersV[2].OnComplete(() =>
				{
					mTableFrameGoH.gameObject.SetActive(isTo3d);
					mTableFrameGoV.gameObject.SetActive(isTo3d);
					mTableShaodwGo.gameObject.SetActive(isTo3d);
					mTableMaskGo.gameObject.SetActive(!isTo3d);
				});
			}
			else
			{
				mTableFrameGoH.gameObject.SetActive(isTo3d);
				mTableFrameGoV.gameObject.SetActive(isTo3d);
				mTableShaodwGo.gameObject.SetActive(isTo3d);
				mTableMaskGo.gameObject.SetActive(!isTo3d);
			}
			// Runs immediately in both modes and is not deferred to the end of the animation.
			CurTableChipsItem.Set3DSpecialTransform(isTo3d);
		}

		/// <summary>
		/// 停止下注
		/// </summary>
		public void StopBet()
		{
			CurTableChipsItem.SetBetStatus(false);
		}

		/// <summary>
		/// 处理额外下注的点击
		/// </summary>
		private void HanldeExternBetClick(int a)
		{
			if (a < 0)
			{
				Debug.LogError("bet index error : " + a);
				return;
			}
			UIGame7Root.Instance.SendExternClickBet(a);
		}

		/// <summary>
		/// 取消所有的高亮图标
		/// </summary>
		public void RemoveHighLight()
		{
			CurTableChipsItem.RemoveAllHighLight();
		}

		/// <summary>
		/// 开始下注
		/// </summary>
		public void StartBet()
		{
			CurTableChipsItem.SetBetStatus(true);
		}

		/// <summary>
		/// 返回左上方蓝色背景图
		/// </summary>
		public Sprite GetBlueSprite()
		{
			return mBlueBkgSprite;
		}

		/// <summary>
		/// 设置某一个位置下注情况
		/// </summary>
		public void SetOneBet(int a, long b, long c, long d, bool e = false)
		{
			CurTableChipsItem.SetOneBetCount(a, b, c, d, e);
		}

		/// <summary>
		/// 取消所有蓝色Item
		/// </summary>
		public void RemoveAllBlueImg()
		{
			CurTableChipsItem.RemoveAllBlueImg();
		}

		/// <summary>
		/// 获取该筹码对应的筹码图片
		/// </summary>
		public Sprite GetChipsImg(long a, long b, Image c, bool d = false)
		{
			// When d is true the error sprite is returned whatever the amounts are.
			if (d)
			{
				return mErrorBetSprite;
			}
			// shownSpriteIndex records which chip sprite c already shows; the value is not read
			// below.
			int shownSpriteIndex = 0;
			for (int i = 0; i < mChipsSprite.Length; i++)
			{
				if (c.sprite == mChipsSprite[i])
				{
					shownSpriteIndex = i;
					break;
				}
			}
			int oneBetIndex = -1;
			if (UIGame7Root.Instance.CurAllBlind == null)
			{
				return mChipsSprite[0];
			}
			// -1 counts as no bet, so both amounts are clamped to 0 before they are added.
			a = a == -1 ? 0 : a;
			b = b == -1 ? 0 : b;
			var curAllBet = a + b;
			if (curAllBet == 0)
			{
				return mChipsSprite[0];
			}
			// A total below the smallest blind gets the last sprite.
			if (curAllBet < UIGame7Root.Instance.CurAllBlind[0])
			{
				return mChipsSprite[mChipsSprite.Length - 1];
			}
			bool useLastSprite = true;
			if (UIGame7Root.Instance.CurAllBlind != null)
			{
				// The loop checks the ranges [blind[i], blind[i+1]) only up to i = Length-3.
				// Example with blinds {10,50,100,500,1000}: a total of 120 matches i = 2. A total
				// of 700 matches no range and falls through to index 3.
				for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; i++)
				{
					if (UIGame7Root.Instance.CurAllBlind[i] <= curAllBet && curAllBet < UIGame7Root.Instance.CurAllBlind[i + 1])
					{
						oneBetIndex = i;
					}
					// useLastSprite stays true only when CurOneChips matches none of the checked
					// blind levels. In that case the last sprite is returned instead of the range
					// sprite.
					if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i])
					{
						useLastSprite = false;
					}
				}
				// A total beyond the checked ranges takes index Length-2, so mChipsSprite needs at
				// least Length-1 entries.
				oneBetIndex = oneBetIndex == -1 ? UIGame7Root.Instance.CurAllBlind.Length - 2 : oneBetIndex;
				if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
				{
					useLastSprite = false;
				}
			}
			if (useLastSprite)
			{
				return mChipsSprite[mChipsSprite.Length - 1];
			}
			return mChipsSprite[oneBetIndex];
		}

		/// <summary>
		/// 根据表格类型初始化表格
		/// </summary>
		public void Init(enTableType a)
		{
			UIGame7TableChipsItem hideItem1 = null;
			UIGame7TableChipsItem hideItem2 = null;
			// T36 uses the torn border sprites for both frames, and every other type uses the full
			// border.
			if (mTableFrameGoH && mTableFrameGoV)
			{
				Image frameImgH = mTableFrameGoH.transform.GetComponent<Image>();
				Image frameImgV = mTableFrameGoV.transform.GetComponent<Image>();
				Sprite borderH = mBorderFullSprite;
				Sprite borderV = mBorderFullSprite;
				if (a == enTableType.T36)
				{
					borderH = mBorderTornHSprite;
					borderV = mBorderTornVSprite;
				}
				if (frameImgH)
				{
					frameImgH.sprite = borderH;
				}
				if (frameImgV)
				{
					frameImgV.sprite = borderV;
				}
			}
			// The shadow is re-enabled first, so switching away from T36, which disables it below,
			// restores it.
			if (mTableShaodwGo && mTableShaodwGo.transform.GetComponent<Image>())
			{
				mTableShaodwGo.transform.GetComponent<Image>().enabled = true;
			}
			// Any table type other than T24 or T36 falls to the 50 layout.
			if (a == enTableType.T24)
			{
				CurTableChipsItem = mTableChipsItem24;
				hideItem1 = mTableChipsItem36;
				hideItem2 = mTableChipsItem50;
			}
			else if (a == enTableType.T36)
			{
				CurTableChipsItem = mTableChipsItem36;
				hideItem1 = mTableChipsItem24;
				hideItem2 = mTableChipsItem50;
				if (mTableShaodwGo)
				{
					Image shadowImg = mTableShaodwGo.transform.GetComponent<Image>();
					if (shadowImg)
					{
						shadowImg.enabled = false;
					}
				}
			}
			else
			{
				CurTableChipsItem = mTableChipsItem50;
				hideItem1 = mTableChipsItem36;
				hideItem2 = mTableChipsItem24;
			}
			if (hideItem1 != null)
			{
				hideItem1.gameObject.SetActive(false);
			}
			if (hideItem2 != null)
			{
				hideItem2.gameObject.SetActive(false);
			}
			if (CurTableChipsItem != null)
			{
				// The scale is reset to 1 before the item is shown, so the item does not start
				// from an earlier scale.
				CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				CurTableChipsItem.gameObject.SetActive(true);
				CurTableChipsItem.Init();
				// The callbacks are assigned, not added, so calling Init again replaces the
				// handlers instead of stacking them.
				CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
				CurTableChipsItem.onExternClickEvent = HanldeExternBetClick;
			}
		}
		#endregion
	}
}
