namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// GetJobStatusで使用する列挙型群。
	/// </summary>
	public class JobStatus
	{
		/// <summary>ジョブの状態</summary>
		/// <remarks>JMSS_CONTROL_RUNとJMSS_CONTROL_QUEの値は非ジョブネットモードだけ動作。</remarks>
		public enum QueryStatus
		{
			/// <summary>ジョブは終了しています</summary>
			JMSS_CONTROL_END = 1, 
			/// <summary>ジョブは実行中です</summary>
			JMSS_CONTROL_RUN = 0x0010, 
			/// <summary>ジョブは起動待ちです</summary>
			JMSS_CONTROL_QUE = 0x0100, 
		}

		/// <summary>派生ジョブ</summary>
		public enum DeriveJob
		{
			/// <summary>派生ジョブを未考慮</summary>
			JMSS_NOEXIST_DERIVE_JOB,
			/// <summary>派生ジョブを考慮</summary>
			JMSS_EXIST_DERIVE_JOB
		}

		/// <summary>起動ステータス</summary>
		/// <remarks>ジョブネットモードではジョブネットモニタで取得</remarks>
		public enum Status
		{
			/// <summary>ジョブ実行中</summary>
			JMSS_JOBSTATUS_RUN, 
			/// <summary>正常終了</summary>
			JMSS_JOBSTATUS_FINISH, 
			/// <summary>強制終了</summary>
			JMSS_JOBSTATUS_TERM, 
			/// <summary>異常終了</summary>
			JMSS_JOBSTATUS_ERROR, 
			/// <summary>イベント受信待ち</summary>
			JMSS_JOBSTATUS_EVENT_REC, 
			/// <summary>ジョブ一時停止中</summary>
			JMSS_JOBSTATUS_PAUSE, 
			/// <summary>送信処理中</summary>
			JMSS_JOBSTATUS_EVENT_SEND, 
			/// <summary>終了待ち中</summary>
			JMSS_JOBSTATUS_WAIT, 
			/// <summary>待機中(他ジョブ終了待ちの場合がある)</summary>
			JMSS_JOBSTATUS_PENDING, 
			/// <summary>起動処理中</summary>
			JMSS_JOBSTATUS_EXECUTE, 
			/// <summary>終了待ち中（排他中）</summary>
			JMSS_JOBSTATUS_EXCLUSIVE,
			/// <summary>リトライ中</summary>
			JMSS_JOBSTATUS_RETRY,
			/// <summary>子ジョブリトライ中</summary>
			JMSS_JOBSTATUS_CHILDJOBRETRY,
			/// <summary>ジョブネット中断</summary>
			JMSS_JOBSTATUS_STOP,
			/// <summary>ジョブネット中断中</summary>
			JMSS_JOBSTATUS_STOPPING,
			/// <summary>ジョブボックスリトライ中</summary>
			JMSS_JOBSTATUS_JOBBOXRETRY,
			/// <summary>不明な状態</summary>
			JMSS_JOBSTATUS_UNKNOWN = 0x7f
		}
	}
}
