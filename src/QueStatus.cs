/*
 * Defines the queue's open and closed states and its entry warning levels as two enums.
 */
namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// GetJobQStatusで使用する列挙型群
	/// </summary>
	public class QueStatus
	{
		public enum Status
		{
			JMSS_JOBQUECOND_OPEN = 0,
			/// <summary>
			/// Implicitly 1, one more than OPEN.
			/// </summary>
			JMSS_JOBQUECOND_CLOSE
		}

		public enum EntryStatus
		{
			JMSS_JOBQUEENTSTS_NORMAL = 0,
			JMSS_JOBQUEENTSTS_WARNING,
			JMSS_JOBQUEENTSTS_ERROR
		}
	}
}
