namespace Game7
{
	/// 表格类型
	public enum enTableType
	{
		/// <summary>
		/// T24 is 0, so an unset mTableType means the 24 table.
		/// </summary>
		T24,
		T36,
		T50,
	}
}
