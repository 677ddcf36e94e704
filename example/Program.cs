/*
 * Picks its role at start. Run by hand, it chooses a queue, prints that queue's counts, sends the
 * arguments as an event, submits itself as a job, and prints the records and output of that job
 * and its children. Run as the job, it receives the event, reports it to the manager and waits on
 * an echo child. Each Japi call after the role check goes through Check, which exits with code 1
 * on failure.
 */
using System;
using System.IO;
using CALTETIX.LorsaVel.Jmss.JAPI.Interop;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Example
{
	/// <summary>
	/// Japiの使用例。
	/// 手で起動すると、キューを選び、メッセージをイベントで送り、自分自身をジョブとして投入して終了を待つ。
	/// ジョブとして起動されると、イベントを受け取って管理者に報告し、echoの子ジョブを投入して終了を待つ。
	/// </summary>
	public class Program
	{
		/// <summary>この例が送受信するイベントID</summary>
		public const string EVENT_ID = "EXMP";

		static int Main( string[] args )
		{
			string server;
			int jobNo;
			// JmssCurrentJobNo returns 0 when running as a job and JMSS_NO_JOB otherwise; with no
			// arguments the message is an empty string.
			if ( Japi.JmssCurrentJobNo( out server, out jobNo ) == 0 )	return RunAsJob( server, jobNo );
			return RunByHand( string.Join( " ", args ) );
		}

		static int RunByHand( string message )
		{
			// 空行または入力なしなら既定のキューのまま
			string queue = "";
			Check( Japi.JmssDispQueueDialog( null, IntPtr.Zero, ref queue, null ) );
			JMSSJOBQINFO qInfo = new JMSSJOBQINFO();
			Check( Japi.JmssGetJobQueue( null, queue, ref qInfo ) );
			Console.WriteLine( "Queue {0}: running {1}/{2}, waiting {3}/{4}", qInfo.QueueName, qInfo.CurRunningJob, qInfo.MaxRunningJob, qInfo.CurrentEntryJob, qInfo.MaxEntryJob );
			// The event is sent before the job exists and waits to be received, so the job finds
			// it within its 60-second wait.
			Check( Japi.JmssSendEvent( null, qInfo.QueueName, EVENT_ID, message ) );

			// 自分自身をジョブとして投入する（dotnet経由で起動されていればdllを引数にする）
			string self = Environment.ProcessPath;
			// Under dotnet the job becomes dotnet '<dll path>'; as an app host the executable runs
			// itself with no parameter.
			string param = Path.GetFileNameWithoutExtension( self ) == "dotnet" ? Quote( typeof( Program ).Assembly.Location ) : "";
			JMSSJOBINFO info = Wait( Throw( qInfo.QueueName, self, param ) );
			Console.WriteLine( "Job {0}: {1}, exit code {2}", info.JobNo, (JobStatus.Status)info.JobStatus, info.ExitCode );
			Console.Write( File.ReadAllText( info.OutFileName ) );

			int[] children = new int[16];
			// count goes in as the buffer capacity, 16, and comes back as the number of children
			// found, which bounds the loop.
			int count = children.Length;
			Check( Japi.JmssGetChildJobList( null, info.JobNo, JobStatus.QueryStatus.JMSS_CONTROL_END | JobStatus.QueryStatus.JMSS_CONTROL_RUN | JobStatus.QueryStatus.JMSS_CONTROL_QUE, ref count, ref children ) );
			for ( int i = 0; i < count; i++ )
			{
				JMSSJOBINFO child = new JMSSJOBINFO();
				Check( Japi.JmssGetJobStatus( null, children[i], ref child ) );
				Console.WriteLine( "Child job {0} of {1}: {2} {3}, {4}, exit code {5}", child.JobNo, child.ParentJobNo, child.JobPath, child.JobParam, (JobStatus.Status)child.JobStatus, child.ExitCode );
				Console.Write( File.ReadAllText( child.OutFileName ) );
			}
			return info.ExitCode;
		}

		static int RunAsJob( string server, int jobNo )
		{
			string machine, user, message, eventId;
			Console.WriteLine( "Job {0} on {1}", jobNo, server );
			// This overwrites server with the sender's server; if no event arrives within 60000
			// ms, Check ends the job with code 1.
			Check( Japi.JmssReceiveEvent( EVENT_ID, out server, out machine, out user, out message, out eventId, 60000 ) );
			Console.WriteLine( "Event {0} from {1}@{2}: {3}", eventId, user, machine, message );
			Check( Japi.JmssReportEvent( ReportEvent.Mode.JMSS_JALT_MODE_MANAGER, ReportEvent.Type.JMSS_JALT_TYPE_INFORMATION, message ) );
			return Wait( Throw( "", "echo", Quote( message ) ) ).ExitCode;
		}

		/// <summary>標準出力をファイルに取るジョブを投入し、ジョブ番号を返す</summary>
		static int Throw( string queue, string path, string param )
		{
			JMSSJOBTHROWINFO info = new JMSSJOBTHROWINFO();
			info.Priority = (int)ThrowJob.Priority.JMSS_PRIORITY_NORMAL;
			info.WatchStdOut = (int)ThrowJob.Stdout.JMSS_STDOUT_SYSTEM_OVERWRITE;
			info.TermReport = (int)ThrowJob.Send.JMSS_SEND_NO;
			info.QueueName = queue;
			info.JobName = "JapiExample";
			info.JobPath = path;
			info.JobParam = param;
			info.ExecDir = "";
			info.StdoutFile = "";
			int jobNo = 0;
			Check( Japi.JmssThrowJob( null, ref info, ref jobNo ) );
			return jobNo;
		}

		static JMSSJOBINFO Wait( int jobNo )
		{
			JMSSJOBINFO info = new JMSSJOBINFO();
			// unchecked lets the INFINITE constant convert to int even if its value lies outside
			// int's range.
			Check( Japi.JmssWaitJobExit( null, jobNo, ref info, unchecked( (int)WaitJob.Timeout.INFINITE ) ) );
			return info;
		}

		/// <summary>シェルに一語として渡す</summary>
		static string Quote( string text )
		{
			// Each embedded quote closes the quoted run, adds an escaped quote and reopens it:
			// it's becomes 'it'\''s'.
			return "'" + text.Replace( "'", "'\\''" ) + "'";
		}

		/// <summary>0以外の戻り値はエラーコード名を表示して終了する</summary>
		static void Check( int ret )
		{
			if ( ret == 0 )	return;
			Console.WriteLine( (ErrorCode.Code)ret );
			Environment.Exit( 1 );
		}
	}
}
