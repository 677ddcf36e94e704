using System;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// ReportEventAPIで使用する列挙型群
	/// </summary>
	public class ReportEvent
	{
		/// <summary>発生種別</summary>
		public enum Mode
		{
			/// <summary>ネットマネージャイベント</summary>
			JMSS_JALT_MODE_MANAGER = 0x00010000,
			/// <summary>ページャイベント</summary>
			JMSS_JALT_MODE_PAGER = 0x00020000
		}

		/// <summary>発生レベル</summary>
		public enum Type
		{
			/// <summary>参考情報イベント</summary>
			JMSS_JALT_TYPE_INFORMATION = 0,
			/// <summary>警告情報イベント</summary>
			JMSS_JALT_TYPE_WARNING = 1,
			/// <summary>障害情報イベント</summary>
			JMSS_JALT_TYPE_ERROR = 2,
		}

	}
}
