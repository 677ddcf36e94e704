/*
 * Holds fixed character-count limits for event IDs, user, computer and business names, and paths,
 * as public constants.
 */
namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// JMSSVal.csに含まれなかった定数は本ファイルに定義。
	/// </summary>
	public class JmssConstantValue
	{
		//イベントパラメタの大きさ
		public const int MAX_EVENTID_LENGTH					= 4;
		public const int MAX_USERNAME_LENGTH				= 40;
		public const int MAX_COMPUTERNAME_LENGTH			= 15;
		public const int MAX_BUSINESSNAME_LENGTH			= 32;
		public const int MAX_PATH_LENGTH					= 256;
	}
}
