namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// JAPIで使用する定数。
	/// </summary>
	public class JMSS
	{
		//サーバ名・キュー名のバッファの大きさ（15文字＋終端文字）
		public const int NAME_LVAL_WITH_TERMINATOR_16				= 16;
	}
}
