namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// ReceiveEventで使用する列挙型群。
	/// </summary>
	public class ReceiveEvent
	{
		/// <summary>タイムアウト設定</summary>
		public enum Timeout : uint
		{
			/// <summary>無限時間</summary>
			INFINITE = 0xffffffff
		}
	}
}
