using System;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// GetJobInfoで使用する列挙型群
	/// </summary>
	public class JobType
	{
		/// <summary>
		/// Values 1 to 10, and 0xff for unknown, give the kind of job and fit in the low byte. The
		/// values from 0x400 up are single-bit flags that can be combined with the kind, so value
		/// &amp; 0xff gives the kind.
		/// </summary>
		public enum Type
		{
			/// <summary>バッチ</summary>
			JMSS_JOBTYPE_BAT = 1, 
			/// <summary>Win32 GUI</summary>
			JMSS_JOBTYPE_EXE32 = 2, 
			/// <summary>16bit GUI</summary>
			JMSS_JOBTYPE_EXE16 = 3, 
			/// <summary>DOS</summary>
			JMSS_JOBTYPE_EXEDOS = 4, 
			/// <summary>ジョブネット</summary>
			JMSS_JOBTYPE_JNT = 5, 
			/// <summary>COM 起動ジョブ</summary>
			JMSS_JOBTYPE_COM = 6, 
			/// <summary>標準ジョブ</summary>
			JMSS_JOBTYPE_CMD = 7, 
			/// <summary>16bit コンソール</summary>
			JMSS_JOBTYPE_PIF = 8, 
			/// <summary>OS/2</summary>
			JMSS_JOBTYPE_OS2 = 9, 
			/// <summary>POSIX （UNIXプロセス） </summary>
			JMSS_JOBTYPE_POSIX = 10, 
			/// <summary>不明な値</summary>
			JMSS_JOBTYPE_UNKNOWN = 0xff, 

			/// <summary>標準出力リダイレクト</summary>
			JMSS_JOBTYPE_STDOUT_APPEND = 1024, 
			/// <summary>ユーザ標準出力ファイル使用ジョブ</summary>
			JMSS_JOBTYPE_STDOUT_USERFILE = 0x800, 
			/// <summary>標準出力リダイレクト（ユーザ設定時）</summary>
			JMSS_JOBTYPE_STDOUT = 0x1000, 
			/// <summary>抑止解除しながら起動</summary>
			JMSS_JOBTYPE_CONTINUE = 0x2000, 
			/// <summary>タスク登録時繰り返し起動するジョブ</summary>
			JMSS_JOBTYPE_REPEAT = 0x4000, 
			/// <summary>タスク登録時指定時刻に起動するジョブ</summary>
			JMSS_JOBTYPE_SCHEDULE = 0x8000, 
		}
	}
}
