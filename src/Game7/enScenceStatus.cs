namespace Game7
{
	/// 一局的阶段
	public enum enScenceStatus
	{
		/// <summary>
		/// Prepare is 0, so a fresh field of this type starts at Prepare.
		/// </summary>
		Prepare,		//准备
		Bet,			//下注
		Result,			//开奖
	}
}
