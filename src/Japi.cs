using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;




namespace  CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// A static class containing the wrapped methods for accessing the JMSS C-API functions.
	/// </summary>
	/// <remarks>
	/// <para>See the C-API instructional manual for more details.</para>
	/// </remarks>
	public class Japi
	{
		/// <summary>
		/// For internal use
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		internal class _JMSSJOBTHROWINFO
		{
			/// <summary>
			/// The 1120 byte size is what the native side expects for this layout with 4-byte
			/// handles. The three ints take 12 bytes and the three handles 12 more. The ANSI text
			/// buffers take 16+33+257*3 = 820 bytes, ending at 844. Four more ints end at 860, and
			/// the 257-byte caStdoutFile ends at 1117, which pads to 1120. Update this value if any
			/// field is added, removed or resized.
			/// </summary>
			public int	dwSize					=	1120;/* Size of structure  */
			public int	dwPriority;				/* priority class	*/
			public int	fWatchStdOut;			/* watch std output flag */
			public IntPtr	hStdin					=	IntPtr.Zero;	/* Standard input handle */
			public IntPtr	hStdout					=	IntPtr.Zero;	/* Standard output handle */
			public IntPtr	hStderr					=	IntPtr.Zero;	/* Standard error output handle */
			/// <summary>
			/// SizeConst counts the terminating null, so this 16-byte buffer holds at most 15
			/// characters. The constructor enforces that limit.
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=16 )]
			public string	caQueueName				=	null;	/* Job queue name */
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=33 )]
			public string	caJobName				=	null;   /* Job name */
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=257 )]
			public string	caJobPath				=	null;   /* Job path */
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=257 )]
			public string	caJobParam				=	null;	/* Job parameter */
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=257 )]
			public string	caExecDir				=	null;	/* Exec dir */
			public int		dwRepeatLastCount		=	0;		/* Continuation count */
			public int		dwMaxElapseTime			=	0;		/* Maximum continuation execution */
			public int		dwMaxWorkingSetSize     =	0;		/* Maximum working set size */
			public int		dwTermReport;			/* Abort job at the message output end */
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=257 )]
			public string	caStdoutFile			=	null;	/* Standard output file */

			/// <summary>
			/// This copies the public struct into the marshalable class and rejects over-long text
			/// before any native call. Every string in the source must be non-null, because each
			/// length check reads .Length directly.
			/// </summary>
			internal _JMSSJOBTHROWINFO(JMSSJOBTHROWINFO sJmssJobThrowInfo)
			{				
				dwPriority = sJmssJobThrowInfo.Priority;
				fWatchStdOut = sJmssJobThrowInfo.WatchStdOut;
				// The handles are always sent as zero, whatever the caller holds.
				hStdin = IntPtr.Zero;
				hStdout = IntPtr.Zero;
				hStderr = IntPtr.Zero;
				// Each limit is one less than the SizeConst of the matching field, so that the
				// terminator still fits. For example, a 32-character JobName fills 32 of the 33
				// bytes.
				if ( sJmssJobThrowInfo.QueueName.Length > 15 )		throw new System.ArgumentException( "Invalid QueueName Length", "QueueName" );
				caQueueName = sJmssJobThrowInfo.QueueName;
				if ( sJmssJobThrowInfo.JobName.Length > 32 )		throw new System.ArgumentException( "Invalid JobName Length", "JobName" );
				caJobName = sJmssJobThrowInfo.JobName;
				if ( sJmssJobThrowInfo.JobPath.Length > 256 )		throw new System.ArgumentException( "Invalid JobPath Length", "JobPath" );
				caJobPath = sJmssJobThrowInfo.JobPath;
				if ( sJmssJobThrowInfo.JobParam.Length > 256 )		throw new System.ArgumentException( "Invalid JobParam Length", "JobParam" );
				caJobParam = sJmssJobThrowInfo.JobParam;
				if ( sJmssJobThrowInfo.ExecDir.Length > 256 )		throw new System.ArgumentException( "Invalid ExecDir Length", "ExecDir" );
				caExecDir = sJmssJobThrowInfo.ExecDir;
				dwRepeatLastCount      = sJmssJobThrowInfo.RepeatLastCount;
				dwMaxElapseTime        = sJmssJobThrowInfo.MaxElapseTime;
				dwMaxWorkingSetSize     = sJmssJobThrowInfo.MaxWorkingSetSize;				
				dwTermReport = sJmssJobThrowInfo.TermReport;
				if ( sJmssJobThrowInfo.StdoutFile.Length > 256 )		throw new System.ArgumentException( "Invalid StdoutFile Length", "StdoutFile" );
				caStdoutFile = sJmssJobThrowInfo.StdoutFile;
			}
		}


		/// <summary>
		/// For Internal use
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		internal class _JMSSJOBTHROWINFOEX
		{
			/// <summary>
			/// The 1128 byte size is the 1120 of the plain throw layout plus 8 bytes. Those 8 bytes
			/// are wExecType and wReserve (2 bytes each) and dwReserve (4 bytes). They sit after
			/// dwMaxElapseTime, so their order must match the native layout exactly.
			/// </summary>
			public int	dwSize=1128;				/* Size of structure  */
			public int	dwPriority;				/* priority class     */
			public int	fWatchStdOut;			/* watch std output flag */
			public IntPtr	hStdin=IntPtr.Zero;					/* Standard input handle */
			public IntPtr	hStdout=IntPtr.Zero;				/* Standard output handle */
			public IntPtr	hStderr=IntPtr.Zero;				/* Standard error output handle */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string	caQueueName=null;		/* Job queue name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=33)]
			public string	caJobName=null;			/* Job name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobPath=null;			/* Job path */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobParam=null;		/* Job parameter */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caExecDir=null;			/* Exec dir */
			public int		dwRepeatLastCount=0;	/* Continuation count */
			public int		dwMaxElapseTime=0;		/* Maximum continuation execution */
			/// <summary>
			/// These two ushorts pack into one 4-byte slot, which keeps dwReserve aligned under
			/// Pack=4.
			/// </summary>
			public ushort	wExecType=0;			/* Execution form  */
			public ushort	wReserve=0;				/* Reserve */
			public int		dwReserve=0;			/* Reserve */
			public int		dwMaxWorkingSetSize=0;	/* Maximum working set size */
			public int		dwTermReport;			/* Abort job at the message output end  */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			
			public string	caStdoutFile=null;		/* Standard output file */
			
			/// <summary>
			/// This applies the same length rules as the plain constructor. The three reserve
			/// fields are passed through unchanged.
			/// </summary>
			internal _JMSSJOBTHROWINFOEX(JMSSJOBTHROWINFOEX sJmssJobThrowInfo)
			{				
				dwPriority = sJmssJobThrowInfo.Priority;
				fWatchStdOut = sJmssJobThrowInfo.WatchStdOut;
				hStdin = IntPtr.Zero;
				hStdout = IntPtr.Zero;
				hStderr = IntPtr.Zero;
				if ( sJmssJobThrowInfo.QueueName.Length > 15 )		throw new System.ArgumentException( "Invalid QueueName Length", "QueueName" );
				caQueueName = sJmssJobThrowInfo.QueueName;
				if ( sJmssJobThrowInfo.JobName.Length > 32 )		throw new System.ArgumentException( "Invalid JobName Length", "JobName" );
				caJobName = sJmssJobThrowInfo.JobName;
				if ( sJmssJobThrowInfo.JobPath.Length > 256 )		throw new System.ArgumentException( "Invalid JobPath Length", "JobPath" );
				caJobPath = sJmssJobThrowInfo.JobPath;
				if ( sJmssJobThrowInfo.JobParam.Length > 256 )		throw new System.ArgumentException( "Invalid JobParam Length", "JobParam" );
				caJobParam = sJmssJobThrowInfo.JobParam;
				if ( sJmssJobThrowInfo.ExecDir.Length > 256 )		throw new System.ArgumentException( "Invalid ExecDir Length", "ExecDir" );
				caExecDir = sJmssJobThrowInfo.ExecDir;
				dwRepeatLastCount      = sJmssJobThrowInfo.RepeatLastCount;
				dwMaxElapseTime        = sJmssJobThrowInfo.MaxElapseTime;
				wExecType              = sJmssJobThrowInfo.ExecType;
				wReserve               = sJmssJobThrowInfo.Reserve;
				dwReserve              = sJmssJobThrowInfo.dReserve;
				dwMaxWorkingSetSize     = sJmssJobThrowInfo.MaxWorkingSetSize;				
				dwTermReport = sJmssJobThrowInfo.TermReport;
				if ( sJmssJobThrowInfo.StdoutFile.Length > 256 )		throw new System.ArgumentException( "Invalid StdoutFile Length", "StdoutFile" );
				caStdoutFile = sJmssJobThrowInfo.StdoutFile;
			}		
		}


		/// <summary>
		/// For internal use
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		internal class _JMSSJOBINFO
		{	
			/// <summary>
			/// The 1264 byte size works out as follows. There are 24 four-byte fields, from dwSize
			/// to dwRepeatCount, giving 96 bytes. The text buffers 5+41+16+16+16+33+257*4 add 1155
			/// bytes, ending at 1251. Padding to 1252 aligns dwMaxElapsTime, and the last three
			/// ints end at 1264.
			/// </summary>
			public int	dwSize=1264;				/* Size of structure */

			public int		dwJobType=0;			/* Job type */

			public int		dwNetId=0;				/* Net type */
			public int		dwNetRev=0;				/* Net revision */
			public int		dwSecondaryId=0;		/* JobNetAdmin, JOB type secondary ID */
			public int		lJobNo=0;				/* JMSS-assigned number */
			public int		lRootJobNo=0;			/* JMSS-assigned number of the root jobnet */
			public int		lParentJobNo=0;			/* JMSS-assigned number of the parent jobnet */
			public int		dwExitCode=0;			/* Job exit code */
			public int		dwJobStatus=0;			/* Job execution status */
			public int		dwPriority=0;			/* Priority */
			public int		dwMinWorkingSet=0;		/* Minimum working set */
			public int		dwMaxWorkingSet=0;		/* Maximum working set */
			public int		dwUserCPUTime=0;		/* User mode CPU time */
			public int		dwKernelCPUTime=0;		/* Kernel mode CPU time */
			public int		dwTotalCPUTime=0;		/* Total CPU mode time count */
			public int		dwUserCPUPercent=0;		/* User mode CPU time percentage */
			public int		dwKernelCPUPercent=0;	/* Kernel mode CPU time percentage */
			/// <summary>
			/// The time fields are unsigned 32-bit values. Do not widen them here without changing
			/// the native layout.
			/// </summary>
			public uint		tBgn=0;					/* Execution start time/point of time */
			public uint		tEnd=0;					/* Execution end time/point of time */
			public int		dwRepeatInterval=0;		/* Continuation interval time */
			public int		dwRepeatMaxCount=0;		/* Maximum number of continuations */
			public uint		tEndTime=0;				/* Execution termination time/point of time */
			public int		dwRepeatCount=0;		/* Number of continuations */
			/// <summary>
			/// This 5-byte buffer matches the 5-character capacity that JmssReceiveEvent reserves
			/// for an event ID.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
			public string   caEventID=null;			/* Sent event ID */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=41)]
			public string  caUserName=null;			/* User name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caWsName=null;			/* Destination host name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caQueueName=null;		/* Job queue name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caCompName=null;			/* Job environment name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=33)]
			public string  caJobName=null;			/* Job name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobPath=null;			/* Job path */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobParam=null;		/* Job parameter */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caExecDir=null;			/* Exec dir */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caOutFileName=null;		/* Output file name */
			public int		dwMaxElapsTime=0;		/* Maximum continuation execution */
			public int		dwParentJntNo=0;		/* JMSS-assigned parent jobnet number */
			public int		dwBranch=0;				/* Branch number */
		}


		/// <summary>
		/// For Internal use
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		internal class _JMSSJOBINFOEX
		{
			/// <summary>
			/// The 1272 byte size is the 1264 of the plain info layout plus the 8 bytes of
			/// wExecType, wReserve and dwReserve. Here those fields sit after dwMaxElapsTime, at
			/// offsets 1256, 1258 and 1260.
			/// </summary>
			public int		dwSize=1272;			/* Size of structure */
			public int		dwJobType=0;			/* Job type */
			public int		dwNetId=0;				/* Net type */
			public int		dwNetRev=0;				/* Net revision */
			public int		dwSecondaryId=0;		/* JobNetAdmin, JOB type secondary ID */
			public int		lJobNo=0;				/* JMSS-assigned number */
			public int		lRootJobNo=0;			/* JMSS-assigned number of the root jobnet */
			public int		lParentJobNo=0;			/* JMSS-assigned number of the parent jobnet */
			public int		dwExitCode=0;			/* Job exit code */
			public int		dwJobStatus=0;			/* Job execution status */
			public int		dwPriority=0;			/* Priority */
			public int		dwMinWorkingSet=0;		/* Minimum working set */
			public int		dwMaxWorkingSet=0;		/* Maximum working set */
			public int		dwUserCPUTime=0;		/* User mode CPU time */
			public int		dwKernelCPUTime=0;		/* Kernel mode CPU time */
			public int		dwTotalCPUTime=0;		/* Total CPU mode time count */
			public int		dwUserCPUPercent=0;		/* User mode CPU time percentage */
			public int		dwKernelCPUPercent=0;	/* Kernel mode CPU time percentage */
			public uint		tBgn=0;					/* Execution start time/point of time */
			public uint		tEnd=0;					/* Execution end time/point of time */
			public int		dwRepeatInterval=0;		/* Continuation interval time	*/
			public int		dwRepeatMaxCount=0;		/* Maximum number of continuation */
			public uint		tEndTime=0;				/* Execution termination time/point of time */
			public int		dwRepeatCount=0;		/* Number of continuation */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
			public string   caEventID=null;			/* Sent event ID */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=41)]
			public string  caUserName=null;			/* User name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caWsName=null;			/* Destination host name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caQueueName=null;		/* Job queue name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string  caCompName=null;			/* Job environment name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=33)]
			public string  caJobName=null;			/* Job name */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobPath=null;			/* Job path */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caJobParam=null;		/* Job parameter */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caExecDir=null;			/* Exec dir */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)]
			public string   caOutFileName=null;		/* Output file name */
			public int		dwMaxElapsTime=0;		/* Maximum continuation execution */
			public ushort	wExecType=0;			/* Execution form */
			public ushort	wReserve=0;				/* Reserve */
			public int		dwReserve=0;			/* Reserve */
			public int		dwParentJntNo=0;		/* JMSS-assigned parent jobnet number */
			public int		dwBranch=0;				/* Branch number */
		}

		
		/// <summary>
		/// For internal use
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		internal class _JMSSJOBQINFO
		{
			/// <summary>
			/// The 44 byte size is the 4-byte dwSize, plus the 16-byte queue name, plus six ints of
			/// 4 bytes each.
			/// </summary>
			public int		dwSize=44;				/* Size of structure */
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string   caQueueName=null;		/* Job queue name */
			public int		dwJobQueCondition=0;	/* Condition of job queue */
			public int		dwMaxRunningJob=0;		/* Max. # of execution jobs */
			public int		dwCurRunningJob=0;		/* # of running jobs */
			public int		dwMaxEntryJob=0;		/* Max. # of accumulated position factors */
			public int		dwCurrentEntryJob=0;	/* # of accumulated position factors */
			/// <summary>
			/// This is a 4-byte int flag, not a .NET bool, so the marshaled size stays 4.
			/// </summary>
			public int		dwEntryStatus=0;		/* True:ACCEPT, FALSE:REFUSE */
		}


		/// <summary>
		/// Requests JMSS to start execution of a new job or jobnet from a Windows application.
		/// </summary>
		/// <param name="queueName">Specifies the queue of the server. If set to null, the default queue is used.</param>
		/// <param name="jmssJobThrowInfo">A struct that specifies the job startup information. If queueName is not full,
		///  specify the queue name in JMSSJOBTHROWINFO:QueueName.</param>
		/// <param name="JobNo">The job number is stored as an output value.</param>
		/// <returns></returns>
		/// <remarks>If you wish to exit immediately after starting a new job, call the menu JmssDissociateJob(),
		/// beforehand.</remarks>
		[DllImport("JAPI.DLL", EntryPoint="JmssThrowJob", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssThrowJob( [In] string queueName, [In][Out] _JMSSJOBTHROWINFO jmssJobThrowInfo, [In][Out] ref int JobNo);
		
		/// <summary>
		/// Requests JMSS to start execution of a new job or jobnet from a Windows application.
		/// </summary>
		/// <param name="ServerName">Specifies the queue of the server. If set to null, the default queue is used.</param>
		/// <param name="jmssJobThrowInfoEx">The jmssJobThrowInfoEx struct that specifies the job startup information.If
		///  queueName is not specified, specify the queue name in JMSSJOBTHROWINFOEX:QueueName.</param>
		/// <param name="JobNo">The job number is stored as an output value.</param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint = "JmssThrowJobEx", CharSet = CharSet.Ansi)]
		private extern static int BrigedJmssThrowJobEx([In] string ServerName, [In][Out] _JMSSJOBTHROWINFOEX jmssJobThrowInfoEx, [In][Out] ref int JobNo);
		
		/// <summary>
		/// Check whether the specified job has ended or not.  
		/// </summary>
		/// <param name="queueName"></param>
		/// <param name="JobNo">The return value of of the JmssThrowJob method</param>
		/// <param name="jmssJobInfo">A struct that specifies the job startup information</param>
		/// <param name="timeOut">Time to time-out</param>
		/// <returns></returns>
		/// <remarks>If JMSS is requested to start a new job via the JmssThrowJob method and the JmssWaitJobExit method is then
		/// used to check whether the job has ended, the same application that called the JmssThrowJob method
		/// needs to be able to receive the message. If the application that called the JmssThrowJob method was not requested
		/// to receive a message that indicates the job termination, this method has to be called without turning Windows Message Loop
		/// off by entering an infinite loop.</remarks>
		[DllImport("JAPI.DLL", EntryPoint="JmssWaitJobExit", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssWaitJobExit([In] string queueName, [In] int JobNo, [In][Out] _JMSSJOBINFO jmssJobInfo, [In] int timeOut );

		/// <summary>
		/// The status call fills the same layout that JmssWaitJobExit uses.
		/// </summary>
		[DllImport("JAPI.DLL", EntryPoint="JmssGetJobStatus", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssGetJobStatus([In] string queueName, [In] int jobNo, [In][Out] _JMSSJOBINFO jmssJobInfo );
		
		[DllImport("JAPI.DLL", EntryPoint="JmssGetJobStatusEx", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssGetJobStatusEx([In] string queueName, [In] int jobNo, [In][Out] _JMSSJOBINFOEX jmssJobInfoEx );
		
		/// <summary>
		/// The control code enum is marshaled as its underlying integer value.
		/// </summary>
		[DllImport("JAPI.DLL", EntryPoint="JmssControlJob", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssControlJob([In] string ServerName, [In] ControlJob.ControlCode ControlMode, [In] int JobNo );

		/// <summary>
		/// Returns a list of the child job numbers of the specified job number in an array.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo"></param>
		/// <param name="QueryJobStatus"></param>
		/// <param name="JobCount">Stores the number of jobs whose child job number could not be returned.
		/// The number of jobs that have been correctly acquired is stored. In this case, the array
		/// of number of child jobs JobNoList is the same as the argument JobNo value of the parent job number</param>
		/// <param name="JobNoList"></param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint="JmssGetChildJobList", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssGetChildJobList([In] string ServerName, [In] int JobNo, [In] JobStatus.QueryStatus QueryJobStatus,[In][Out] ref int JobCount,[In][Out] int[] JobNoList);
		
		/// <summary>
		/// Gets the job number of the job being executed at that time, and the JMSS server's name in which that job is located.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo"></param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint="JmssCurrentJobNo", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssCurrentJobNo([In][Out] StringBuilder ServerName, [In][Out] ref int JobNo);
		
		/// <summary>
		/// Sends an event from a Windows application to a JMSS job.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="QueueName"></param>
		/// <param name="EventID"></param>
		/// <param name="Message"></param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint = "JmssSendEvent", CharSet = CharSet.Ansi)]
		private extern static int BrigedJmssSendEvent([In] string ServerName, [In] string QueueName, [In] string EventID, [In] string Message);
		
		/// <summary>
		/// Extended method of JmssSendEvent
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="QueueName"></param>
		/// <param name="EventID"></param>
		/// <param name="Message"></param>
		/// <param name="Param"></param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint = "JmssSendEventEx", CharSet = CharSet.Ansi)]
		private extern static int BrigedJmssSendEventEx([In] string ServerName, [In] string QueueName, [In] string EventID, [In] string Message, [In] string Param);
		
		/// <summary>
		/// Receives an event from a JMSS job and the event ID in which it was received.
		/// </summary>
		/// <param name="EventID"></param>
		/// <param name="ServerName"></param>
		/// <param name="MachineName"></param>
		/// <param name="UserName"></param>
		/// <param name="Message"></param>
		/// <param name="ReceiveEventID"></param>
		/// <param name="TimeOut"></param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint = "JmssReceiveEvent", CharSet = CharSet.Ansi)]
		private extern static int BrigedJmssReceiveEvent([In] string EventID, [Out] StringBuilder ServerName, [Out] StringBuilder MachineName, [Out] StringBuilder UserName, [Out] StringBuilder Message, [Out] StringBuilder ReceiveEventID, [In] int TimeOut);
	
		/// <summary>
		/// Notifies a system administrator of the specified message while the command is being executed.
		/// </summary>
		/// <param name="Mode"></param>
		/// <param name="Type"></param>
		/// <param name="Message"></param>
		/// <returns></returns>
		/// <remarks>For a jobnet, the specified notification message is output to the Log View window regardless
		/// of the value of Mode. For jobs, the specified notification message is output to a monitor if
		/// Mode is stdmsg or all. For jobs, the specified notification message is used
		/// to display a message box if Mode is window or all.</remarks>
		[DllImport("JAPI.DLL", EntryPoint="JmssReportEvent", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssReportEvent([In] ReportEvent.Mode Mode, [In] ReportEvent.Type Type, [In] string Message);
 
		/// <summary>
		/// Displays a dialog box that shows the queues of the specified server in a list.
		/// </summary>
		/// <param name="ServerName">Specifies the host name of the JMSS server whose queue list you wish to display.
		/// If set to null the default queue is displayed.</param>
		/// <param name="hwndOwner">Specifies the window handle of the caller's application. If you wish to update the list 
		/// when a queue is added or deleted, specify the NULL value NULL prior to calling this method.</param>
		/// <param name="QueueName">Returns the selected queue name.</param>
		/// <param name="MessageTitle">Specifies the title to be displayed in the dialog box. It is fixed to "Queue List" if NULL is specified.</param>
		/// <returns></returns>
		/// <remarks>If the list is to be refreshed when a queue has been added, updated, or made obsolete,
		/// set the handle of the initiative window to hwndOwner, and define the user message JM_UPDATE_QLIST(WM_USER+900).
		///The spread sheet will be updated when the defined user message is received.
		///Updating of the spread sheet must be terminated by the termination message of the application.
		///Pass NULL to hwndOwner value. Calling of other Japi API is prepared.</remarks>
		[DllImport("JAPI.DLL", EntryPoint="JmssDispQueueDialog", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssDispQueueDialog( [In] string ServerName, [In] IntPtr hwndOwner, [In][Out] StringBuilder QueueName, [In] string MessageTitle );
		
		/// <summary>
		/// Gets various kinds of information on the specified queue. The buffer is prepared by both the caller and callee.
		/// </summary>
		/// <param name="ServerName">Specifies the host name of the JMSS server in which the queue exists.
		/// If set to null the default queue is used.</param>
		/// <param name="QueueName">Specifies the job queue name for which the information is to be gotten</param>
		/// <param name="jmssJobQInfo">Specifies and gets queue information.</param>
		/// <returns></returns>
		[DllImport("JAPI.DLL", EntryPoint="JmssGetJobQueue", CharSet=CharSet.Ansi)]
		private extern static int BrigedJmssGetJobQueue( [In] string ServerName, [In][Out] StringBuilder QueueName, [In][Out] _JMSSJOBQINFO jmssJobQInfo );

		/// <summary>
		/// Requests JMSS to start job execution from a Windows application.
		/// </summary>
		/// <param name="ServerName">Specifies the queue of the server. If set to null, the default queue is used.</param>
		/// <param name="JmssJobThrowInfo">A struct that specifies the job startup information. If queueName is not full,
		/// specify the queue name in JMSSJOBTHROWINFO:QueueName.</param>
		/// <param name="JobNo">The job number is stored as an output value.</param>
		/// <returns></returns>
		/// <remarks>If you wish to exit immediately after starting a new job, call the menu JmssDissociateJob(),
		/// beforehand.</remarks>
		public static int JmssThrowJob( string ServerName, ref JMSSJOBTHROWINFO JmssJobThrowInfo, ref int JobNo )
		{
			// The native call works on this marshaled copy. Only JobNo flows back to the caller,
			// and the caller's JMSSJOBTHROWINFO is left as it was passed.
			_JMSSJOBTHROWINFO lpJmssJobThrowInfo;
			int ret;
			// An ArgumentException for over-long text is thrown here, before the native library is
			// reached.
			lpJmssJobThrowInfo = new _JMSSJOBTHROWINFO( JmssJobThrowInfo );
			ret = BrigedJmssThrowJob( ServerName, lpJmssJobThrowInfo, ref JobNo );
			return ret;
			}

		/// <summary>
		/// Requests JMSS to start job execution from a Windows application.
		/// </summary>
		/// <param name="ServerName">Specifies the queue of the server. If set to null, the default queue is used.</param>
		/// <param name="JmssJobThrowInfoEx">The jmssJobThrowInfoEx struct that specifies the job startup information.If
		/// queueName is not specified, specify the queue name in JMSSJOBTHROWINFOEX:QueueName.</param>
		/// <param name="JobNo">The job number is stored as an output value.</param>
		/// <returns></returns>
		public static int JmssThrowJobEx(string ServerName, ref JMSSJOBTHROWINFOEX JmssJobThrowInfoEx, ref int JobNo)
		{
			// As with JmssThrowJob, only JobNo returns to the caller, and the ref struct is not
			// updated.
			_JMSSJOBTHROWINFOEX lpJmssJobThrowInfoEx;
			int                    ret;
			// Over-long text fails here with an ArgumentException and no native call is made.
			lpJmssJobThrowInfoEx = new _JMSSJOBTHROWINFOEX(JmssJobThrowInfoEx);
			ret = BrigedJmssThrowJobEx( ServerName, lpJmssJobThrowInfoEx, ref JobNo );
			return ret;
		}

		/// <summary>
		/// Check whether the specified job has ended or not.  
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo">The return value of the JmssThrowJob method</param>
		/// <param name="JmssJobInfo"></param>
		/// <param name="TimeOut">Time to time-out</param>
		/// <returns></returns>
		/// <remarks>If JMSS is requested to start a new job via the JmssThrowJob method and the JmssWaitJobExit method is then
		/// used to check whether the job has ended, the same application that called the JmssThrowJob method
		/// needs to be able to receive the message. If the application that called the JmssThrowJob method was not requested
		/// to receive a message that indicates the job termination, this method has to be called without turning Windows Message Loop
		/// off by entering an infinite loop.</remarks>
		public static int JmssWaitJobExit(string ServerName, int JobNo, ref JMSSJOBINFO JmssJobInfo, int TimeOut )
		{
			// A fresh buffer with dwSize preset lets the native side recognise which layout it is
			// filling.
			_JMSSJOBINFO lpJmssJobInfo = new _JMSSJOBINFO();
			int ret;

			ret = BrigedJmssWaitJobExit( ServerName, JobNo, lpJmssJobInfo, TimeOut );
			// The caller's struct is always replaced, even when ret reports failure. On failure it
			// holds whatever the buffer contains, which is the zero defaults if nothing was
			// written.
			JmssJobInfo = new JMSSJOBINFO( lpJmssJobInfo );
			return ret;
		}

		/// <summary>
		/// Returns the job information for the specified number.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo"></param>
		/// <param name="JmssJobInfo">Gets job information.</param>
		/// <returns></returns>
		public static int JmssGetJobStatus(string ServerName, int JobNo, ref JMSSJOBINFO JmssJobInfo )
		{
			// A fresh buffer is created on every call, so no data from an earlier query can leak
			// into this one.
			_JMSSJOBINFO lpJmssJobInfo = new _JMSSJOBINFO();
			int ret;

			ret = BrigedJmssGetJobStatus( ServerName, JobNo, lpJmssJobInfo );
			// The struct is rebuilt regardless of ret, so check ret before trusting the fields.
			JmssJobInfo = new JMSSJOBINFO( lpJmssJobInfo );
			return ret;
		}

		/// <summary>
		/// Returns the job information for the specified number.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo"></param>
		/// <param name="JmssJobInfoEx"></param>
		/// <returns></returns>
		public static int JmssGetJobStatusEx(string ServerName, int JobNo, ref JMSSJOBINFOEX JmssJobInfoEx )
		{
			// The Ex buffer carries dwSize 1272, so the Ex entry point sees the extended layout.
			_JMSSJOBINFOEX lpJmssJobInfoEx = new _JMSSJOBINFOEX();
			int ret;

			ret = BrigedJmssGetJobStatusEx( ServerName, JobNo, lpJmssJobInfoEx );
			// The struct is rebuilt regardless of ret, as in JmssGetJobStatus.
			JmssJobInfoEx = new JMSSJOBINFOEX( lpJmssJobInfoEx );
			return ret;
		}

		/// <summary>
		/// Controls the execution of jobs or jobnets from a Windows application.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="ControlMode"></param>
		/// <param name="JobNo"></param>
		///  <returns></returns>
		public static int JmssControlJob( string ServerName, ControlJob.ControlCode ControlMode, int JobNo)
		{
			// This is a direct pass-through with no argument checking.
			return BrigedJmssControlJob( ServerName, ControlMode, JobNo );
		}

		/// <summary>
		/// Returns a list of the child job numbers of the specified job number in an array.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo"></param>
		/// <param name="QueryJobStatus"></param>
		/// <param name="JobCount"></param>
		/// <param name="JobNoList"></param>
		/// <returns></returns>
		public static int JmssGetChildJobList(string ServerName, int JobNo, JobStatus.QueryStatus QueryJobStatus, ref int JobCount, ref int[] JobNoList)
		{
			// The native side writes child numbers into the caller's array, whose length sets the
			// capacity. The int array is blittable, so writes land in the same array, and the ref
			// on JobNoList never replaces it. JobCount goes in and comes back updated.
			int ret;
			ret = BrigedJmssGetChildJobList(ServerName, JobNo, QueryJobStatus, ref JobCount, JobNoList); 
			return ret;
		}

		/// <summary>
		/// Gets the job number of the job being executed at that time and the JMSS server's name in which that job is located.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="JobNo">JMSS-assigned number: This is the JobNo method return code.</param>
		/// <returns></returns>
		public static int JmssCurrentJobNo(out string ServerName, out int JobNo)
		{
			// The server name buffer holds up to 15 characters plus the terminator.
			StringBuilder csbServerName = new StringBuilder( JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			int ret;

			// JobNo starts at zero because it is passed by ref. On failure, the value is whatever
			// the native side leaves there.
			JobNo = 0;
			ret = BrigedJmssCurrentJobNo( csbServerName, ref JobNo );
			// ServerName is set even on failure. It is then an empty string if nothing was
			// written.
			ServerName = csbServerName.ToString();
			return ret;
		}

		/// <summary>
		/// Sends an event from a Windows application to a JMSS job.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="QueueName"></param>
		/// <param name="EventID"></param>
		/// <param name="Message"></param>
		/// <returns></returns>
		public static int JmssSendEvent(string ServerName, string QueueName, string EventID, string Message )
		{
			return BrigedJmssSendEvent( ServerName, QueueName, EventID, Message );
		}

		/// <summary>
		/// Extended method of JmssSendEvent
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="QueueName"></param>
		/// <param name="EventID"></param>
		/// <param name="Message"></param>
		/// <param name="Param"></param>
		/// <returns></returns>
		public static int JmssSendEventEx(string ServerName, string QueueName, string EventID, string Message, string Param )
		{
			return BrigedJmssSendEventEx( ServerName, QueueName, EventID, Message, Param );
		}

		/// <summary>
		/// Receives an event from a JMSS job and the event ID in which it was received.
		/// </summary>
		/// <param name="EventID"></param>
		/// <param name="ServerName"></param>
		/// <param name="MachineName"></param>
		/// <param name="UserName"></param>
		/// <param name="Message"></param>
		/// <param name="ReceiveEventID"></param>
		/// <param name="TimeOut"></param>
		/// <returns></returns>
		public static int JmssReceiveEvent(string EventID, out string ServerName, out string MachineName, out string UserName, out string Message, out string ReceiveEventID, uint TimeOut)
		{
			int ret;
			// Each capacity below includes the terminator. The user name gets 41 bytes, matching
			// caUserName. The message gets 129 bytes, which is up to 128 characters. The event ID
			// gets 5 bytes, matching caEventID.
			StringBuilder csbServerName = new StringBuilder( JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			StringBuilder csbMachineName = new StringBuilder( JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			StringBuilder csbUserName = new StringBuilder( 41 );
			StringBuilder csbMessage = new StringBuilder( 129 );
			StringBuilder csbReceiveEventID = new StringBuilder( 5 );
			// The unchecked cast maps values above int.MaxValue to negative numbers. For example,
			// uint.MaxValue becomes -1.
			ret = BrigedJmssReceiveEvent( EventID, csbServerName, csbMachineName, csbUserName, csbMessage, csbReceiveEventID, (int)TimeOut );
			// All five outputs are assigned whatever ret is, as out parameters require.
			ServerName = csbServerName.ToString();
			MachineName = csbMachineName.ToString();
			UserName = csbUserName.ToString();
			Message = csbMessage.ToString();
			ReceiveEventID = csbReceiveEventID.ToString();
			return ret;
		}

		/// <summary>
		/// Notifies a system administrator of the specified message while the command is being executed.
		/// </summary>
		/// <param name="Mode"></param>
		/// <param name="Type"></param>
		/// <param name="Message"></param>
		/// <returns></returns>
		/// <remarks> For a jobnet, the specified notification message is output to the Log View window regardless
		/// of the value of Mode. For jobs, the specified notification message is output to a monitor if
		/// Mode is stdmsg or all. For jobs, the specified notification message is used
		/// to display a message box if Mode is window or all.</remarks>
		public static int JmssReportEvent(ReportEvent.Mode Mode, ReportEvent.Type Type, string Message)
		{
			return BrigedJmssReportEvent( Mode, Type, Message );
		}

		/// <summary>
		/// Initializes a modal dialog box that displays a list of queue names belonging to the specified server.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="hwndOwner"></param>
		/// <param name="QueueName"></param>
		/// <param name="MessageTitle"></param>
		/// <returns></returns>
		public static int JmssDispQueueDialog( string ServerName, IntPtr hwndOwner, ref string QueueName, string MessageTitle)
		{
			// An empty 16-byte buffer is used when no queue name is given.
			StringBuilder csbQueue = new StringBuilder( JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			int ret;
			// A non-empty name preloads the buffer, so the native side receives it as input. A
			// null or empty name leaves the buffer empty.
			if ( QueueName != null && QueueName.Length != 0)	csbQueue = new StringBuilder(QueueName, JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			ret = BrigedJmssDispQueueDialog( ServerName, hwndOwner, csbQueue, MessageTitle );
			// QueueName is overwritten with the buffer contents, whether or not a selection was
			// made.
			QueueName = csbQueue.ToString();
			return ret;
		}

		/// <summary>
		/// Gets information on the specified queue.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="QueueName"></param>
		/// <param name="JmssJobQInfo"></param>
		/// <returns></returns>
		public static int JmssGetJobQueue(string ServerName, string QueueName, ref JMSSJOBQINFO JmssJobQInfo)
		{
			// A fresh info buffer is created with dwSize 44 preset.
			_JMSSJOBQINFO lpJmssJobQInfo = new _JMSSJOBQINFO();
			StringBuilder csbQueue = new StringBuilder( JMSS.NAME_LVAL_WITH_TERMINATOR_16 );
			int ret;
			// A non-empty queue name is sent in the buffer. Null and empty names both send an
			// empty buffer.
			if ( QueueName != null && QueueName.Length != 0)	csbQueue = new StringBuilder(QueueName, JMSS.NAME_LVAL_WITH_TERMINATOR_16);
			ret = BrigedJmssGetJobQueue( ServerName, csbQueue, lpJmssJobQInfo );
			// The caller's struct is replaced regardless of ret. Any queue name the native side
			// writes back into csbQueue is not returned.
			JmssJobQInfo = new JMSSJOBQINFO( lpJmssJobQInfo );
			return ret;
		}
	}
}
