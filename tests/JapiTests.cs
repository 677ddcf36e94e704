/*
 * Exercises each Japi wrapper against live jobs. Helpers build submission records with normal
 * priority and stdout captured to a file, and they submit and wait with a 60-second cap. End
 * clears leftover jobs in finally blocks, so later tests start with idle queues. Tests that need a
 * job's own view send the example program its event and then run it as a job through dotnet. Tests
 * on SINGLE rely on that queue running one job at a time, so a second submission stays pending.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using CALTETIX.LorsaVel.Jmss.JAPI.Example;
using Xunit;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop.Tests
{
	/// <summary>
	/// Japiの各呼び出しを、テストの出力先に置かれたJAPI.DLLの代替（stubs/）を通して試す。
	/// 一つのクラスなので順に実行される。キューはstubs/queues（DEFAULT, SUB, SINGLE）。
	/// </summary>
	public class JapiTests
	{
		/// <summary>
		/// The value is in milliseconds; Wait fails its assertion instead of hanging when a job
		/// outlives it.
		/// </summary>
		const int TIMEOUT = 60000;

		static JMSSJOBTHROWINFO Info( string queue, string path, string param )
		{
			JMSSJOBTHROWINFO info = new JMSSJOBTHROWINFO();
			info.Priority = (int)ThrowJob.Priority.JMSS_PRIORITY_NORMAL;
			info.WatchStdOut = (int)ThrowJob.Stdout.JMSS_STDOUT_SYSTEM_OVERWRITE;
			info.QueueName = queue;
			info.JobName = "test";
			info.JobPath = path;
			info.JobParam = param;
			info.ExecDir = "";
			info.StdoutFile = "";
			return info;
		}

		/// <summary>
		/// Mirrors Info field for field, so the plain and extended submission paths differ only in
		/// record type.
		/// </summary>
		static JMSSJOBTHROWINFOEX InfoEx( string queue, string path, string param )
		{
			JMSSJOBTHROWINFOEX info = new JMSSJOBTHROWINFOEX();
			info.Priority = (int)ThrowJob.Priority.JMSS_PRIORITY_NORMAL;
			info.WatchStdOut = (int)ThrowJob.Stdout.JMSS_STDOUT_SYSTEM_OVERWRITE;
			info.QueueName = queue;
			info.JobName = "test";
			info.JobPath = path;
			info.JobParam = param;
			info.ExecDir = "";
			info.StdoutFile = "";
			return info;
		}

		static int Throw( string queue, string path, string param )
		{
			JMSSJOBTHROWINFO info = Info( queue, path, param );
			int jobNo = 0;
			// Because success is asserted here, callers always get a real job number back.
			Assert.Equal( 0, Japi.JmssThrowJob( null, ref info, ref jobNo ) );
			return jobNo;
		}

		static JMSSJOBINFO Status( int jobNo )
		{
			JMSSJOBINFO info = new JMSSJOBINFO();
			Assert.Equal( 0, Japi.JmssGetJobStatus( null, jobNo, ref info ) );
			return info;
		}

		static JMSSJOBINFO Wait( int jobNo )
		{
			JMSSJOBINFO info = new JMSSJOBINFO();
			Assert.Equal( 0, Japi.JmssWaitJobExit( null, jobNo, ref info, TIMEOUT ) );
			return info;
		}

		/// <summary>待機中なら削除し、実行中なら強制終了する</summary>
		static void End( params int[] jobNos )
		{
			// Both calls go to each job and their results are ignored, since only one of them
			// applies to a given job; a 0 left by a submission that never happened passes through
			// the same way.
			foreach ( int jobNo in jobNos )
			{
				Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_DELETE, jobNo );
				Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_TERMINATE, jobNo );
			}
		}

		/// <summary>例のプログラムをジョブとして起動する。イベントを受け取り、echoの子ジョブを投入する。</summary>
		static JMSSJOBINFO RunExampleJob( string message )
		{
			// The event goes out first so the example job's receive finds it; exit code 0 means
			// every Check inside that job passed, the echo child included.
			Assert.Equal( 0, Japi.JmssSendEvent( null, "", Program.EVENT_ID, message ) );
			JMSSJOBINFO info = Wait( Throw( "", "dotnet", "\"" + typeof( Program ).Assembly.Location + "\"" ) );
			Assert.Equal( 0, info.ExitCode );
			return info;
		}

		static string HostName()
		{
			string host = Dns.GetHostName();
			// The name is cut to the 15-character limit behind JMSS.NAME_LVAL_WITH_TERMINATOR_16,
			// so a 20-character host compares by its first 15.
			return host.Length > 15 ? host.Substring( 0, 15 ) : host;
		}

		[Fact]
		public void ThrowJob_SubmitsJobPlainAndEx()
		{
			JMSSJOBTHROWINFO info = Info( "SUB", "echo", "plain" );
			info.JobName = "plainjob";
			int jobNo = 0;
			Assert.Equal( 0, Japi.JmssThrowJob( null, ref info, ref jobNo ) );
			JMSSJOBINFO record = Wait( jobNo );
			Assert.Equal( new[] { "plainjob", "SUB", "echo", "plain" }, new[] { record.JobName, record.QueueName, record.JobPath, record.JobParam } );

			JMSSJOBTHROWINFOEX infoEx = InfoEx( "SUB", "echo", "extended" );
			infoEx.JobName = "exjob";
			// ExecType exists only in the extended record and must round-trip through
			// JmssGetJobStatusEx.
			infoEx.ExecType = 3;
			int jobNoEx = 0;
			Assert.Equal( 0, Japi.JmssThrowJobEx( null, ref infoEx, ref jobNoEx ) );
			Wait( jobNoEx );
			JMSSJOBINFOEX recordEx = new JMSSJOBINFOEX();
			Assert.Equal( 0, Japi.JmssGetJobStatusEx( null, jobNoEx, ref recordEx ) );
			Assert.Equal( new[] { "exjob", "SUB", "echo", "extended" }, new[] { recordEx.JobName, recordEx.QueueName, recordEx.JobPath, recordEx.JobParam } );
			Assert.Equal( 3, recordEx.ExecType );
			Assert.NotEqual( jobNo, jobNoEx );
		}

		[Fact]
		public void WaitJobExit_ReturnsRecordOfEndedJob()
		{
			// sh exits with 3, and a nonzero exit code is recorded as ERROR status.
			JMSSJOBINFO record = Wait( Throw( "", "sh", "-c 'exit 3'" ) );
			Assert.Equal( 3, record.ExitCode );
			Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_ERROR, record.JobStatus );
			Assert.True( record.EndTime >= record.BgnTime );
		}

		[Fact]
		public void GetJobStatus_ReadsRecordOfRunningJob()
		{
			// sleep 30 keeps the job running while its status is read; End kills it afterwards.
			int jobNo = Throw( "", "sleep", "30" );
			try
			{
				JMSSJOBINFO record = Status( jobNo );
				Assert.Equal( jobNo, record.JobNo );
				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_RUN, record.JobStatus );
				Assert.Equal( "sleep", record.JobPath );
				Assert.True( record.BgnTime > new DateTime( 2020, 1, 1 ) );
				JMSSJOBINFOEX recordEx = new JMSSJOBINFOEX();
				Assert.Equal( 0, Japi.JmssGetJobStatusEx( null, jobNo, ref recordEx ) );
				Assert.Equal( jobNo, recordEx.JobNo );
				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_RUN, recordEx.JobStatus );
			}
			finally
			{
				End( jobNo );
			}
		}

		[Fact]
		public void ControlJob_ControlsRunningAndWaitingJobs()
		{
			int running = Throw( "SINGLE", "sleep", "30" );
			// SINGLE runs one job at a time, so this one stays pending.
			int waiting = Throw( "SINGLE", "sleep", "30" );
			try
			{
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_SUSPEND, running ) );
				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_PAUSE, Status( running ).JobStatus );
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_RESUME, running ) );
				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_RUN, Status( running ).JobStatus );

				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_PENDING, Status( waiting ).JobStatus );
				// Hold and release are only checked for success; delete then removes the record,
				// so the status call reports JMSS_NO_JOB.
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_HOLD, waiting ) );
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_RELEASE, waiting ) );
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_DELETE, waiting ) );
				JMSSJOBINFO deleted = new JMSSJOBINFO();
				Assert.Equal( (int)ErrorCode.Code.JMSS_NO_JOB, Japi.JmssGetJobStatus( null, waiting, ref deleted ) );

				// A terminated job keeps its record in TERM state, and continue is still accepted
				// on it.
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_TERMINATE, running ) );
				Assert.Equal( (int)JobStatus.Status.JMSS_JOBSTATUS_TERM, Status( running ).JobStatus );
				Assert.Equal( 0, Japi.JmssControlJob( null, ControlJob.ControlCode.JMSS_CONTROL_CONTINUE, running ) );
			}
			finally
			{
				// waiting is already deleted here, so End's calls on it simply fail.
				End( waiting, running );
			}
		}

		[Fact]
		public void GetChildJobList_ListsChildThrownFromInsideJob()
		{
			int jobNo = RunExampleJob( "child list" ).JobNo;
			int[] children = new int[4];
			int count = children.Length;
			// count enters as 4 and returns as 1, because the example job threw exactly one echo
			// child, which lists that job as both parent and root.
			Assert.Equal( 0, Japi.JmssGetChildJobList( null, jobNo, JobStatus.QueryStatus.JMSS_CONTROL_END | JobStatus.QueryStatus.JMSS_CONTROL_RUN, ref count, ref children ) );
			Assert.Equal( 1, count );
			JMSSJOBINFO child = Status( children[0] );
			Assert.Equal( new[] { jobNo, jobNo }, new[] { child.ParentJobNo, child.RootJobNo } );
			Assert.Equal( "echo", child.JobPath );
			// echo wrote the message plus a newline to the captured output file.
			Assert.Equal( "child list\n", File.ReadAllText( child.OutFileName ) );
		}

		[Fact]
		public void CurrentJobNo_ReadFromInsideJob()
		{
			JMSSJOBINFO record = RunExampleJob( "current job" );
			// The example job's first output line shows its own number and the server that
			// JmssCurrentJobNo gave it.
			Assert.StartsWith( "Job " + record.JobNo + " on " + HostName() + "\n", File.ReadAllText( record.OutFileName ) );
		}

		[Fact]
		public void SendEvent_PlainAndEx_AreReceived()
		{
			Assert.Equal( 0, Japi.JmssSendEvent( null, "SUB", "T7A", "plain event" ) );
			Assert.Equal( 0, Japi.JmssSendEventEx( null, "SUB", "T7B", "extended event", "param" ) );
			// Events are taken by ID, so T7B can be received before the earlier T7A; 1000 ms
			// bounds each receive.
			foreach ( string[] sent in new[] { new[] { "T7B", "extended event" }, new[] { "T7A", "plain event" } } )
			{
				string server, machine, user, message, eventId;
				Assert.Equal( 0, Japi.JmssReceiveEvent( sent[0], out server, out machine, out user, out message, out eventId, 1000 ) );
				Assert.Equal( new[] { sent[1], sent[0], HostName(), HostName(), Environment.UserName }, new[] { message, eventId, server, machine, user } );
			}
		}

		[Fact]
		public void ReportEvent_ReachesReportLog()
		{
			// The GUID makes the text unique, so a match in report.log can only come from this
			// call.
			string message = "report " + Guid.NewGuid();
			Assert.Equal( 0, Japi.JmssReportEvent( ReportEvent.Mode.JMSS_JALT_MODE_MANAGER, ReportEvent.Type.JMSS_JALT_TYPE_WARNING, message ) );
			Assert.Contains( message, File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "report.log" ) ) );
		}

		[DllImport( "libc" )] static extern int pipe( int[] fds );
		[DllImport( "libc" )] static extern int dup( int fd );
		[DllImport( "libc" )] static extern int dup2( int fd, int fd2 );
		[DllImport( "libc" )] static extern int close( int fd );
		[DllImport( "libc" )] static extern IntPtr write( int fd, byte[] buffer, IntPtr count );

		/// <summary>標準入力にinputを与えてキュー選択ダイアログを呼ぶ</summary>
		static int Dialog( string input, ref string queue )
		{
			int[] fds = new int[2];
			Assert.Equal( 0, pipe( fds ) );
			// The whole input is written before any reader exists, so it must fit in the pipe
			// buffer; the test inputs are a few bytes.
			byte[] bytes = Encoding.ASCII.GetBytes( input );
			write( fds[1], bytes, (IntPtr)bytes.Length );
			// Closing the write end lets the dialog see end of file after the input.
			close( fds[1] );
			// This saves the real stdin as a new descriptor before fd 0 is replaced by the pipe's
			// read end.
			int saved = dup( 0 );
			dup2( fds[0], 0 );
			// fd 0 now holds the read end, so this copy is no longer needed.
			close( fds[0] );
			try
			{
				return Japi.JmssDispQueueDialog( null, IntPtr.Zero, ref queue, "Test" );
			}
			finally
			{
				// The saved stdin is restored even if the dialog throws.
				dup2( saved, 0 );
				close( saved );
			}
		}

		[Fact]
		public void DispQueueDialog_ReturnsTypedQueueAndKeepsGivenOnEmptyLine()
		{
			string queue = "";
			Assert.Equal( 0, Dialog( "SUB\n", ref queue ) );
			Assert.Equal( "SUB", queue );
			// A typed line replaces the queue name, while an empty line leaves the given value,
			// here SINGLE, unchanged.
			queue = "SINGLE";
			Assert.Equal( 0, Dialog( "\n", ref queue ) );
			Assert.Equal( "SINGLE", queue );
		}

		[Fact]
		public void GetJobQueue_CountsFollowThrownJobs()
		{
			JMSSJOBQINFO queue = new JMSSJOBQINFO();
			int running = Throw( "SINGLE", "sleep", "30" );
			// It starts at 0 so End in finally can run even when the second submission never
			// happened.
			int waiting = 0;
			try
			{
				Assert.Equal( 0, Japi.JmssGetJobQueue( null, "SINGLE", ref queue ) );
				Assert.Equal( new[] { 1, 0 }, new[] { queue.CurRunningJob, queue.CurrentEntryJob } );
				waiting = Throw( "SINGLE", "sleep", "30" );
				Assert.Equal( 0, Japi.JmssGetJobQueue( null, "SINGLE", ref queue ) );
				Assert.Equal( new[] { 1, 1 }, new[] { queue.CurRunningJob, queue.CurrentEntryJob } );
			}
			finally
			{
				End( waiting, running );
			}
			Assert.Equal( 0, Japi.JmssGetJobQueue( null, "SINGLE", ref queue ) );
			Assert.Equal( "SINGLE", queue.QueueName );
			// After End both counts return to 0, so other tests see SINGLE idle.
			Assert.Equal( new[] { 0, 0 }, new[] { queue.CurRunningJob, queue.CurrentEntryJob } );
		}

		[Fact]
		public void ThrowJob_RefusesOverLongFieldsAndThrowsNoJob()
		{
			string[] fields = { "QueueName", "JobName", "JobPath", "JobParam", "ExecDir", "StdoutFile" };
			int[] limits = { 15, 32, 256, 256, 256, 256 };
			int before = Wait( Throw( "", "true", "" ) ).JobNo;
			JMSSJOBTHROWINFO info = Info( "", "true", "" );
			JMSSJOBTHROWINFOEX infoEx = InfoEx( "", "true", "" );
			int jobNo = 0;
			for ( int i = 0; i < fields.Length; i++ )
			{
				// Each field is set one past its limit and then reset to exactly the limit, so
				// each refusal names only the field under test; for example, a 33-character
				// JobName fails while 32 characters pass.
				typeof( JMSSJOBTHROWINFO ).GetField( fields[i] ).SetValue( info, new string( 'x', limits[i] + 1 ) );
				typeof( JMSSJOBTHROWINFOEX ).GetField( fields[i] ).SetValue( infoEx, new string( 'x', limits[i] + 1 ) );
				Assert.Equal( fields[i], Assert.Throws<ArgumentException>( () => Japi.JmssThrowJob( null, ref info, ref jobNo ) ).ParamName );
				Assert.Equal( fields[i], Assert.Throws<ArgumentException>( () => Japi.JmssThrowJobEx( null, ref infoEx, ref jobNo ) ).ParamName );
				typeof( JMSSJOBTHROWINFO ).GetField( fields[i] ).SetValue( info, new string( 'x', limits[i] ) );
				typeof( JMSSJOBTHROWINFOEX ).GetField( fields[i] ).SetValue( infoEx, new string( 'x', limits[i] ) );
			}
			// 上限の長さは受け付けられ、15文字のキュー名は未定義なのでネイティブ側が断る
			Assert.Equal( (int)ErrorCode.Code.JMSS_QUEUE_NOTFOUND, Japi.JmssThrowJob( null, ref info, ref jobNo ) );
			Assert.Equal( (int)ErrorCode.Code.JMSS_QUEUE_NOTFOUND, Japi.JmssThrowJobEx( null, ref infoEx, ref jobNo ) );
			// The refused calls leave jobNo at 0.
			Assert.Equal( 0, jobNo );
			// The next job number follows directly on the one before, so none of the refused calls
			// used a number: if before was 41, this job is 42.
			Assert.Equal( before + 1, Wait( Throw( "", "true", "" ) ).JobNo );
		}

		[Fact]
		public void FailedCalls_StillHandBackTheirOutputs()
		{
			int jobNo = Throw( "", "sleep", "30" );
			try
			{
				JMSSJOBINFO given = new JMSSJOBINFO();
				JMSSJOBINFO record = given;
				// A 100 ms wait on a 30-second sleep times out, yet record is replaced by a new
				// object holding the job's number and RUN status.
				Assert.Equal( (int)ErrorCode.Code.JMSS_TIMEOUT, Japi.JmssWaitJobExit( null, jobNo, ref record, 100 ) );
				Assert.NotSame( given, record );
				Assert.Equal( new[] { jobNo, (int)JobStatus.Status.JMSS_JOBSTATUS_RUN }, new[] { record.JobNo, record.JobStatus } );
			}
			finally
			{
				End( jobNo );
			}

			string server, machine, user, message, eventId;
			int current;
			// Outside a job the call fails and still sets server to an empty string.
			Assert.Equal( (int)ErrorCode.Code.JMSS_NO_JOB, Japi.JmssCurrentJobNo( out server, out current ) );
			Assert.Equal( "", server );
			// A timed-out receive sets all five outputs to empty strings.
			Assert.Equal( (int)ErrorCode.Code.JMSS_TIMEOUT, Japi.JmssReceiveEvent( "NONE", out server, out machine, out user, out message, out eventId, 100 ) );
			Assert.Equal( new[] { "", "", "", "", "" }, new[] { server, machine, user, message, eventId } );
		}

		[Fact]
		public void GetJobQueue_NullOrEmptyNameReachesDefaultQueue()
		{
			foreach ( string name in new[] { null, "" } )
			{
				JMSSJOBQINFO queue = new JMSSJOBQINFO();
				// Both null and empty names resolve to DEFAULT, and the reply carries the resolved
				// name.
				Assert.Equal( 0, Japi.JmssGetJobQueue( null, name, ref queue ) );
				Assert.Equal( "DEFAULT", queue.QueueName );
			}
		}
	}
}
