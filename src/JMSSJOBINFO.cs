using System;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// ジョブ情報構造体(JMSS_JMSSJOB_INFO)のクラス
	/// </summary>
	public class JMSSJOBINFO
	{
		/// <summary>
		/// Byte size of the native job information record; the extended record below is 8 bytes
		/// larger.
		/// </summary>
		public const int Size = 1264;			//１ジョブ情報構造体サイズ

		///////////////////////// PUBLIC変数群 //////////////////////////
		public DateTime BgnTime;			//開始時刻
		public DateTime EndTime;			//終了時刻
		/// <summary>
		/// Converted with the same 1970-based, +9 hour rule as BgnTime, so a native 0 comes out as
		/// 1970-01-01 09:00, not DateTime.MinValue.
		/// </summary>
		public DateTime RepeatEndTime;		//繰り返し終了時刻０はRepeatMaxCount指定
		public int JobType = 0;		//ジョブタイプ
		public int NetId = 0;		//jobnet ID
		public int NetRev = 0;		//jobnet Rev.No
		public int SecondaryId = 0;	//セカンダリー情報
		public int JobNo = 0;			//ジョブ番号
		public int RootJobNo = 0;		//ジョブを操作したジョブNo
		public int ParentJobNo = 0;	//起動したジョブ番号
		public int ExitCode = 0;		//リターンコード
		public int JobStatus = 0;		//ジョブステータス
		public int Priority = 0;		//優先度
		public int MinWorkingSet = 0;	//最少ワーキングセット
		public int MaxWorkingSet = 0;	//最大ワーキングセット
		public int UserCPUTime = 0;	//プロセスのユーザCPUタイム(msec)
		public int KernelCPUTime = 0;	//プロセスのカーネルCPUタイム(msec)
		public int TotalCPUTime = 0;	//プロセスのユーザ+カーネルCPUタイム(msec)
		/// <summary>
		/// Scaled so that 10000 means 100 percent; for example 2500 is 25 percent.
		/// </summary>
		public int UserCPUPercent = 0;	//CPUタイムのシステム全体に対するユーザCPUの比(10000で１００％)
		public int KernelCPUPercent = 0;	//CPUタイムのシステム全体に対するカーネルCPUの比(0-10000で0ー100％)
		/// <summary>
		/// Counted in 100 ms steps; for example 50 means 5 seconds.
		/// </summary>
		public int RepeatInterval = 0;	//繰り返し間隔１００ｍｓｅｃ単位
		public int RepeatMaxCount = 0;	//繰り返し最大回数
		public int RepeatCount = 0;	//繰り返し実行回数
		public string EventID = null;	//イベントID
		public string UserName = null;	//ユーザ名
		public string WsName = null;	//WS名
		public string QueueName = null;	//キュー名
		public string CompName = null;	//ビジネス名
		public string JobName = null;	//ジョブ名
		public string JobPath = null;	//実行ファイルパス
		public string JobParam = null;	//起動時のパラメタ文字列
		public string ExecDir = null;	//実行ディレクトリ
		public string OutFileName = null;	//標準出力ファイル名
		public int MaxElapsTime = 0;	//最大経過時間
		/// <summary>
		/// The job's jobnet number sits in byte 0 and a jobbox number in byte 1, so read it with
		/// masks and shifts rather than as one number.
		/// </summary>
		public int ParentJntNo = 0;	//ジョブネット番号（ジョブならbyte0 jobbox ならbyte1）
		public int Branch = 0;		//分岐情報
		//////// ここまで PUBLIC変数群  End ////////////

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public JMSSJOBINFO()
		{
		}

		/// <summary>
		/// Copies a native record field by field; DateTime values go through the same
		/// seconds-to-local conversion.
		/// </summary>
		internal JMSSJOBINFO(Japi._JMSSJOBINFO s_JmssJobInfo)
		{
			this.JobType			= (int)s_JmssJobInfo.dwJobType;		//ジョブタイプ
			this.NetId				= (int)s_JmssJobInfo.dwNetId;			//jobnet ID
			this.NetRev				= (int)s_JmssJobInfo.dwNetRev;			//jobnet Rev.No
			this.SecondaryId		= (int)s_JmssJobInfo.dwSecondaryId;	//セカンダリー情報
			this.JobNo				= (int)s_JmssJobInfo.lJobNo;			//ジョブ番号
			this.RootJobNo			= (int)s_JmssJobInfo.lRootJobNo;		//ジョブを操作したジョブNo
			this.ParentJobNo		= (int)s_JmssJobInfo.lParentJobNo;	//起動したジョブ番号
			this.ExitCode			= (int)s_JmssJobInfo.dwExitCode;		//リターンコード
			this.JobStatus			= (int)s_JmssJobInfo.dwJobStatus;	//ジョブステータス
			this.Priority			= (int)s_JmssJobInfo.dwPriority;		//優先度
			this.MinWorkingSet		= (int)s_JmssJobInfo.dwMinWorkingSet;	//最少ワーキングセット
			this.MaxWorkingSet		= (int)s_JmssJobInfo.dwMaxWorkingSet;	//最大ワーキングセット
			this.UserCPUTime		= (int)s_JmssJobInfo.dwUserCPUTime;	//プロセスのユーザCPUタイム(msec)
			this.KernelCPUTime		= (int)s_JmssJobInfo.dwKernelCPUTime;	//プロセスのカーネルCPUタイム(msec)
			this.TotalCPUTime		= (int)s_JmssJobInfo.dwTotalCPUTime;	//プロセスのユーザ+カーネルCPUタイム(msec)
			this.UserCPUPercent		= (int)s_JmssJobInfo.dwUserCPUPercent;	//CPUタイムのシステム全体に対するユーザCPUの比(10000で１００％)
			this.KernelCPUPercent	= (int)s_JmssJobInfo.dwKernelCPUPercent;	//CPUタイムのシステム全体に対するカーネルCPUの比(0-10000で0ー100％)
			// The native value counts seconds; 10000 * 1000 turns seconds into 100 ns DateTime
			// ticks, measured from year 1 at this point.
			this.BgnTime = new DateTime((long)s_JmssJobInfo.tBgn * 10000 * 1000);
			// Adding the ticks of 1970-01-01 makes the count start there, with the leap days of
			// 1970 onward; for example a value of 86400 becomes 1970-01-02 00:00.
			this.BgnTime = this.BgnTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			// A fixed +9 hour offset is added instead of using the machine's time zone, so results
			// do not change with local zone or daylight saving; 0 becomes 1970-01-01 09:00.
			this.BgnTime = this.BgnTime.AddHours(9);
			// Same conversion as BgnTime; keep the three steps together and in this order.
			this.EndTime = new DateTime((long)s_JmssJobInfo.tEnd * 10000 * 1000);
			this.EndTime = this.EndTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			this.EndTime = this.EndTime.AddHours(9);
			this.RepeatInterval		= (int)s_JmssJobInfo.dwRepeatInterval;	//繰り返し間隔１００ｍｓｅｃ単位
			this.RepeatMaxCount		= (int)s_JmssJobInfo.dwRepeatMaxCount;	//繰り返し最大回数
			// A native 0 means the repeat limit comes from RepeatMaxCount, but after conversion it
			// reads as 1970-01-01 09:00.
			this.RepeatEndTime = new DateTime((long)s_JmssJobInfo.tEndTime * 10000 * 1000);;	//繰り返し終了時刻０はRepeatMaxCount指定
			this.RepeatEndTime = this.RepeatEndTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			this.RepeatEndTime = this.RepeatEndTime.AddHours(9);
			this.RepeatCount		= (int)s_JmssJobInfo.dwRepeatCount;	//繰り返し実行回数
			this.EventID			= (string)s_JmssJobInfo.caEventID ;	//イベントID
			this.UserName			= (string)s_JmssJobInfo.caUserName ;	//ユーザ名
			this.WsName				= (string)s_JmssJobInfo.caWsName ;	//WS名
			this.QueueName			= (string)s_JmssJobInfo.caQueueName ;	//キュー名
			this.CompName			= (string)s_JmssJobInfo.caCompName ;	//ビジネス名
			this.JobName			= (string)s_JmssJobInfo.caJobName ;	//ジョブ名
			this.JobPath			= (string)s_JmssJobInfo.caJobPath ;	//実行ファイルパス
			this.JobParam			= (string)s_JmssJobInfo.caJobParam ;	//起動時のパラメタ文字列
			this.ExecDir			= (string)s_JmssJobInfo.caExecDir ;	//実行ディレクトリ
			this.OutFileName		= (string)s_JmssJobInfo.caOutFileName ;	//標準出力ファイル名
			this.MaxElapsTime		= (int)s_JmssJobInfo.dwMaxElapsTime;	//最大経過時間
			this.ParentJntNo		= (int)s_JmssJobInfo.dwParentJntNo;	//ジョブネット番号（ジョブならbyte0 jobbox ならbyte1）
			this.Branch				= (int)s_JmssJobInfo.dwBranch;		//分岐情報
		}
	}

	/// <summary>
	/// ジョブ情報構造体(JMSS_JMSSJOB_INFO_EX)のクラス
	/// </summary>
	public class JMSSJOBINFOEX
	{
		/// <summary>
		/// 8 bytes more than JMSSJOBINFO.Size, matching ExecType (2), Reserve (2) and dReserve (4).
		/// </summary>
		public const int Size = 1272;			//１ジョブ情報構造体サイズ

		///////////////////////// PUBLIC変数群 //////////////////////////
		public DateTime BgnTime;			//開始時刻
		public DateTime EndTime;			//終了時刻
		public DateTime RepeatEndTime;		//繰り返し終了時刻０はRepeatMaxCount指定
		public int JobType = 0;		//ジョブタイプ
		public int NetId = 0;		//jobnet ID
		public int NetRev = 0;		//jobnet Rev.No
		public int SecondaryId = 0;	//セカンダリー情報
		public int JobNo = 0;			//ジョブ番号
		public int RootJobNo = 0;		//ジョブを操作したジョブNo
		public int ParentJobNo = 0;	//起動したジョブ番号
		public int ExitCode = 0;		//リターンコード
		public int JobStatus = 0;		//ジョブステータス
		public int Priority = 0;		//優先度
		public int MinWorkingSet = 0;	//最少ワーキングセット
		public int MaxWorkingSet = 0;	//最大ワーキングセット
		public int UserCPUTime = 0;	//プロセスのユーザCPUタイム(msec)
		public int KernelCPUTime = 0;	//プロセスのカーネルCPUタイム(msec)
		public int TotalCPUTime = 0;	//プロセスのユーザ+カーネルCPUタイム(msec)
		public int UserCPUPercent = 0;	//CPUタイムのシステム全体に対するユーザCPUの比(10000で１００％)
		public int KernelCPUPercent = 0;	//CPUタイムのシステム全体に対するカーネルCPUの比(0-10000で0ー100％)
		public int RepeatInterval = 0;	//繰り返し間隔１００ｍｓｅｃ単位
		public int RepeatMaxCount = 0;	//繰り返し最大回数
		public int RepeatCount = 0;	//繰り返し実行回数
		public string EventID = null;	//イベントID
		public string UserName = null;	//ユーザ名
		public string WsName = null;	//WS名
		public string QueueName = null;	//キュー名
		public string CompName = null;	//ビジネス名
		public string JobName = null;	//ジョブ名
		public string JobPath = null;	//実行ファイルパス
		public string JobParam = null;	//起動時のパラメタ文字列
		public string ExecDir = null;	//実行ディレクトリ
		public string OutFileName = null;	//標準出力ファイル名
		public int MaxElapsTime = 0;	//最大経過時間
		/// <summary>
		/// These three fields account for the 8 extra bytes; keep their widths as UInt16, UInt16
		/// and int.
		/// </summary>
		public UInt16 ExecType = 0;	//実行タイプ(非イベント)
		public UInt16 Reserve = 0;	//リザーブ
		public int dReserve = 0;		//ダミー
		public int ParentJntNo = 0;	//ジョブネット番号（ジョブならbyte0 jobbox ならbyte1）
		public int Branch = 0;		//分岐情報
		//////// ここまで PUBLIC変数群  End ////////////

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public JMSSJOBINFOEX()
		{
		}

		/// <summary>
		/// Same mapping as the JMSSJOBINFO constructor, plus the three extra fields; change both
		/// together.
		/// </summary>
		internal JMSSJOBINFOEX(Japi._JMSSJOBINFOEX s_JmssJobInfo)
		{
			this.JobType			= (int)s_JmssJobInfo.dwJobType;		//ジョブタイプ
			this.NetId				= (int)s_JmssJobInfo.dwNetId;			//jobnet ID
			this.NetRev				= (int)s_JmssJobInfo.dwNetRev;			//jobnet Rev.No
			this.SecondaryId		= (int)s_JmssJobInfo.dwSecondaryId;	//セカンダリー情報
			this.JobNo				= (int)s_JmssJobInfo.lJobNo;			//ジョブ番号
			this.RootJobNo			= (int)s_JmssJobInfo.lRootJobNo;		//ジョブを操作したジョブNo
			this.ParentJobNo		= (int)s_JmssJobInfo.lParentJobNo;	//起動したジョブ番号
			this.ExitCode			= (int)s_JmssJobInfo.dwExitCode;		//リターンコード
			this.JobStatus			= (int)s_JmssJobInfo.dwJobStatus;	//ジョブステータス
			this.Priority			= (int)s_JmssJobInfo.dwPriority;		//優先度
			this.MinWorkingSet		= (int)s_JmssJobInfo.dwMinWorkingSet;	//最少ワーキングセット
			this.MaxWorkingSet		= (int)s_JmssJobInfo.dwMaxWorkingSet;	//最大ワーキングセット
			this.UserCPUTime		= (int)s_JmssJobInfo.dwUserCPUTime;	//プロセスのユーザCPUタイム(msec)
			this.KernelCPUTime		= (int)s_JmssJobInfo.dwKernelCPUTime;	//プロセスのカーネルCPUタイム(msec)
			this.TotalCPUTime		= (int)s_JmssJobInfo.dwTotalCPUTime;	//プロセスのユーザ+カーネルCPUタイム(msec)
			this.UserCPUPercent		= (int)s_JmssJobInfo.dwUserCPUPercent;	//CPUタイムのシステム全体に対するユーザCPUの比(10000で１００％)
			this.KernelCPUPercent	= (int)s_JmssJobInfo.dwKernelCPUPercent;	//CPUタイムのシステム全体に対するカーネルCPUの比(0-10000で0ー100％)
			// Seconds become ticks, then shift to 1970 and add a fixed +9 hours, as in
			// JMSSJOBINFO.
			this.BgnTime = new DateTime((long)s_JmssJobInfo.tBgn * 10000 * 1000);
			this.BgnTime = this.BgnTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			this.BgnTime = this.BgnTime.AddHours(9);
			this.EndTime = new DateTime((long)s_JmssJobInfo.tEnd * 10000 * 1000);
			this.EndTime = this.EndTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			this.EndTime = this.EndTime.AddHours(9);
			this.RepeatInterval		= (int)s_JmssJobInfo.dwRepeatInterval;	//繰り返し間隔１００ｍｓｅｃ単位
			this.RepeatMaxCount		= (int)s_JmssJobInfo.dwRepeatMaxCount;	//繰り返し最大回数
			// As in JMSSJOBINFO, a native 0 becomes 1970-01-01 09:00 here.
			this.RepeatEndTime = new DateTime((long)s_JmssJobInfo.tEndTime * 10000 * 1000);;	//繰り返し終了時刻０はRepeatMaxCount指定
			this.RepeatEndTime = this.RepeatEndTime.AddTicks(new DateTime(1970, 1, 1).Ticks);
			this.RepeatEndTime = this.RepeatEndTime.AddHours(9);
			this.RepeatCount		= (int)s_JmssJobInfo.dwRepeatCount;	//繰り返し実行回数
			this.EventID			= (string)s_JmssJobInfo.caEventID ;	//イベントID
			this.UserName			= (string)s_JmssJobInfo.caUserName ;	//ユーザ名
			this.WsName				= (string)s_JmssJobInfo.caWsName ;	//WS名
			this.QueueName			= (string)s_JmssJobInfo.caQueueName ;	//キュー名
			this.CompName			= (string)s_JmssJobInfo.caCompName ;	//ビジネス名
			this.JobName			= (string)s_JmssJobInfo.caJobName ;	//ジョブ名
			this.JobPath			= (string)s_JmssJobInfo.caJobPath ;	//実行ファイルパス
			this.JobParam			= (string)s_JmssJobInfo.caJobParam ;	//起動時のパラメタ文字列
			this.ExecDir			= (string)s_JmssJobInfo.caExecDir ;	//実行ディレクトリ
			this.OutFileName		= (string)s_JmssJobInfo.caOutFileName ;	//標準出力ファイル名
			this.MaxElapsTime		= (int)s_JmssJobInfo.dwMaxElapsTime;	//最大経過時間
			this.ExecType			= (UInt16)s_JmssJobInfo.wExecType;	//実行タイプ(非イベント)
			this.Reserve			= (UInt16)s_JmssJobInfo.wReserve;	//リザーブ
			this.dReserve			= (int)s_JmssJobInfo.dwReserve;	//ダミー
			this.ParentJntNo		= (int)s_JmssJobInfo.dwParentJntNo;	//ジョブネット番号
			this.Branch				= (int)s_JmssJobInfo.dwBranch;		//分岐情報
		}
	}

	/// <summary>
	/// ジョブ投入情報構造体(JMSS_JMSSJOB_THROW_INFO)のクラス
	/// </summary>
	public class JMSSJOBTHROWINFO
	{
		/// <summary>
		/// Byte size of the native submission record; the extended record is 8 bytes larger.
		/// </summary>
		public const int Size = 1120;	// 構造体サイズ

		/////// PUBLIC変数群 //////////
		public int Priority;			/**< コマンドライン優先度 */
		public int WatchStdOut;		/**< 標準出力のタイプ */
		public int TermReport;			/**< 終了報告の有無 */
		public IntPtr Stdin = IntPtr.Zero;		//標準入力のハンドル。省略時は 0 で指定します
		public IntPtr Stdout = IntPtr.Zero;		//標準出力のハンドル。省略時は 0 で指定します。
		public IntPtr Stderr = IntPtr.Zero;		//標準エラーのハンドル。省略時は 0 で指定します
		public string QueueName = null;	//ジョブキュー名。省略時は”" で指定します
		public string JobName = null;		//ビジネス名。省略時は”" で指定します
		public string JobPath = null;		//実行ファイルパス。省略時は”" で指定します
		public string JobParam = null;	//パラメタ文字列。省略時は”" で指定します
		public string ExecDir = null;		//実行ディレクトリ。省略時は”" で指定します
		public int RepeatLastCount = 0;//繰り返し最大回数
		public int MaxElapseTime = 0;	//最大経過時間
		public int MaxWorkingSetSize = 0;//最大ワーキングセット
		public string StdoutFile = null;	//リダイレクト用のファイル名。
		//////// ここまで PUBLIC変数群  End ////////////
		
		public JMSSJOBTHROWINFO(){}
	}

	/// <summary>
	/// ジョブ投入情報構造体(JMSS_JMSSJOB_THROW_INFO_EX)のクラス
	/// </summary>
	public class JMSSJOBTHROWINFOEX
	{
		/// <summary>
		/// 1128 is 1120 plus 8 bytes for ExecType, Reserve and dReserve.
		/// </summary>
		public const int Size = 1128;	// 構造体サイズ

		//////// PUBLIC変数群 //////////
		public int Priority;	//コマンドライン優先度
		public int WatchStdOut;	//標準出力のタイプ
		public int TermReport;	//終了報告の有無
		public IntPtr Stdin = IntPtr.Zero;		//標準入力のハンドル。省略時は 0 で指定します
		public IntPtr Stdout = IntPtr.Zero;		//標準出力のハンドル。省略時は 0 で指定します。
		public IntPtr Stderr = IntPtr.Zero;		//標準エラーのハンドル。省略時は 0 で指定します
		public string QueueName = null;	//ジョブキュー名。省略時は”" で指定します
		public string JobName = null;		//ビジネス名。省略時は”" で指定します
		public string JobPath = null;		//実行ファイルパス。省略時は”" で指定します
		public string JobParam = null;	//パラメタ文字列。省略時は”" で指定します
		public string ExecDir = null;		//実行ディレクトリ。省略時は”" で指定します
		public int RepeatLastCount = 0;//繰り返し最大回数
		public int MaxElapseTime = 0;	//最大経過時間
		/// <summary>
		/// The three fields below hold the 8 extra bytes over JMSSJOBTHROWINFO; keep their widths.
		/// </summary>
		public UInt16 ExecType = 0;	//実行タイプ
		public UInt16 Reserve = 0;	//未使用
		public int dReserve = 0;		//ダミー
		public int MaxWorkingSetSize = 0;//最大ワーキングセット
		public string StdoutFile = null;	//リダイレクト用のファイル名。
		//////// ここまで PUBLIC変数群  End ////////////

		public JMSSJOBTHROWINFOEX(){}
	}

	/// <summary>
	/// ジョブキュー情報構造体(JMSS_JMSSJOB_Q_INFO)のクラス
	/// </summary>
	public class JMSSJOBQINFO
	{
		/// <summary>
		/// Byte size of the native queue information record.
		/// </summary>
		public const int Size = 44;		//１ジョブ情報構造体サイズ

		///////////////////////// PUBLIC変数群 //////////////////////////
		public string QueueName = null;	//キュー名
		public int JobQueCondition = 0;	//ジョブの状態
		public int MaxRunningJob = 0;	//最大制御可能数
		public int CurRunningJob = 0;	//実行中のジョブ数
		public int MaxEntryJob = 0;	//キュー滞留ジョブの最大値。
		public int CurrentEntryJob = 0;//キュー滞留ジョブの現在値。
		/// <summary>
		/// Holds a QueStatus.EntryStatus value.
		/// </summary>
		public int EntryStatus = 0;	//警告ステータス。JMSS_JOBQUEENTSTS_* で定義されます
		///////////////////////// PUBLIC変数群 End ///////////////////////////

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public JMSSJOBQINFO()
		{
		}
	
	
		internal JMSSJOBQINFO(Japi._JMSSJOBQINFO s_JmssJobQInfo)
		{
			this.QueueName			= (string)s_JmssJobQInfo.caQueueName ;	//キュー名
			this.JobQueCondition	= (int)s_JmssJobQInfo.dwJobQueCondition;	//ジョブの状態
			this.MaxRunningJob		= (int)s_JmssJobQInfo.dwMaxRunningJob;	//最大制御可能数
			this.CurRunningJob		= (int)s_JmssJobQInfo.dwCurRunningJob;	//実行中のジョブ数
			this.MaxEntryJob		= (int)s_JmssJobQInfo.dwMaxEntryJob;	//キュー滞留ジョブの最大値。
			this.CurrentEntryJob	= (int)s_JmssJobQInfo.dwCurrentEntryJob;	//キュー滞留ジョブの現在値。
			this.EntryStatus		= (int)s_JmssJobQInfo.dwEntryStatus;	//警告ステータス。JMSS_JOBQUEENTSTS_* で定義されます
		 }
	}
}
