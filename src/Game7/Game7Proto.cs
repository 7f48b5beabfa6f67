namespace Game7
{
	/// Game7 发往服务器的消息
	public static class Game7Proto
	{
		/// <summary>
		/// UIGame7Root sends GAME_ID with one SUB_ code on every request.
		/// </summary>
		public const int GAME_ID = 7;
		public const int SUB_NUMBER_BET = 1;			//数字下注
		public const int SUB_EXTERN_BET = 2;			//额外下注
		public const int SUB_HISTORY_DETAIL = 3;		//历史详情

		public class BetReq
		{
			public int index;
			public long chips;
		}

		public class HistoryDetailReq
		{
			public int periode;
			public string type;
			public int roomId;
		}
	}
}
