/*
 * Names the infinite wait timeout as uint 0xffffffff, with all 32 bits set.
 */
namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// WaitJobで使用する列挙型群。
	/// </summary>
	public class WaitJob
	{
		/// <summary>タイムアウト設定</summary>
		public enum Timeout : uint
		{
			INFINITE = 0xffffffff
		}
	}
}
