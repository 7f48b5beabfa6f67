namespace Game7
{
	/// 历史记录的一行
	public class HistoryData
	{
		public bool isAdd;			//true 追加一行，false 替换已有的行
		public string game;
		/// <summary>
		/// periode is a string here but an int in HistoryDetailReq.
		/// </summary>
		public string periode;
		public string type;
		public long amount;
		public long balance;
		public int roomId;
	}
}
