using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// Game7 根节点：启动数据界面和下注表格，保存当前阶段和盲注，把下注和历史详情请求发给服务器
	public class UIGame7Root : MonoBehaviour
	{
		public static UIGame7Root Instance;

		[SerializeField] UIGame7DataBase mDataPanel;
		[SerializeField] UIGame7TableChips mTableChips;
		[SerializeField] enTableType mTableType;

		public enScenceStatus CurScenceStatus;		//当前阶段
		public long[] CurAllBlind;					//所有筹码档位
		public long CurOneChips;					//当前选中的筹码

		private void Awake()
		{
			// Instance points at whichever root ran Awake last.
			Instance = this;
		}

		private void Start()
		{
			mDataPanel.MyStart();
			mTableChips.Init(mTableType);
		}

		public enScenceStatus GetCurScenceStatus()
		{
			return CurScenceStatus;
		}

		/// <summary>
		/// 给文字加下划线
		/// </summary>
		public void AddXiahuaxian(Text a)
		{
			GameObject go = new GameObject("xiahuaxian");
			go.transform.SetParent(a.transform, false);
			Image img = go.AddComponent<Image>();
			img.color = a.color;
			// Width is taken once, so later text changes do not resize the line.
			img.rectTransform.sizeDelta = new Vector2(a.preferredWidth, 2f);
			// Half a font size plus one below the pivot; fontSize 24 gives y = -13.
			img.rectTransform.localPosition = new Vector3(0f, -a.fontSize * 0.5f - 1f, 0f);
		}

		/// <summary>
		/// 请求某一期的历史详情
		/// </summary>
		public void SendHistoryDetail(int a, string b, int c)
		{
			Send(Game7Proto.SUB_HISTORY_DETAIL, new Game7Proto.HistoryDetailReq { periode = a, type = b, roomId = c });
		}

		/// <summary>
		/// 数字格子下注当前筹码
		/// </summary>
		public void SendNumberClickBet(int a)
		{
			// Sends CurOneChips as it is at the moment of the click.
			Send(Game7Proto.SUB_NUMBER_BET, new Game7Proto.BetReq { index = a, chips = CurOneChips });
		}

		/// <summary>
		/// 额外格子下注当前筹码
		/// </summary>
		public void SendExternClickBet(int a)
		{
			Send(Game7Proto.SUB_EXTERN_BET, new Game7Proto.BetReq { index = a, chips = CurOneChips });
		}

		private void Send(int a, object b)
		{
			// The command id goes as its number string; the request body as JSON.
			GameSocketSystem.GetInstance().SendMessage(((int)MessageCore.ECommandId.CMD_GAME_MESSAGE).ToString(), Game7Proto.GAME_ID, a, JsonUtility.ToJson(b));
		}
	}
}
