namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// ThrowJobで使用する列挙型群。
	/// </summary>
	public class ThrowJob
	{
		/// <summary>コマンドラインの優先度</summary>
		public enum Priority
		{
			/// <summary>リアルタイム優先度</summary>
			JMSS_PRIORITY_REAL,
			/// <summary>高優先度</summary>
			JMSS_PRIORITY_HIGH,
			/// <summary>標準優先度</summary>
			JMSS_PRIORITY_NORMAL,
			/// <summary>低優先度</summary>
			JMSS_PRIORITY_IDLE
		}

		/// <summary>終了報告の有無</summary>
		public enum Send
		{
			/// <summary>終了報告をしない</summary>
			JMSS_SEND_NO,
			/// <summary>終了報告をする</summary>
			JMSS_SEND_YES
		}

		/// <summary>標準出力</summary>
		public enum Stdout
		{
			/// <summary>標準出力にしない</summary>
			JMSS_STDOUT_NOWATCH,
			/// <summary>システム標準出力</summary>
			JMSS_STDOUT_SYSTEM_OVERWRITE,
			/// <summary>システム標準出力(追加)</summary>
			JMSS_STDOUT_SYSTEM_APPEND,
			/// <summary>ユーザ標準出力</summary>
			JMSS_STDOUT_USER_OVERWRITE,
			/// <summary>ユーザ標準出力(追加)</summary>
			JMSS_STDOUT_USER_APPEND
		}
	}
}
