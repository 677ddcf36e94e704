/*
 * Checks that both job record wrappers turn each native second count into a DateTime at the 1970
 * epoch plus nine hours, for the begin, end and repeat-end times.
 */
using System;
using Xunit;

namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop.Tests
{
	public class JMSSJOBINFOTests
	{
		[Fact]
		public void Records_ConvertNativeSecondsFrom1970PlusNineHours()
		{
			// 86400 s is one day, so each expected time falls on a whole day at 09:00.
			uint[] seconds = { 0, 86400, 68169600, 1717200000 };
			DateTime[] expected = { new DateTime( 1970, 1, 1, 9, 0, 0 ), new DateTime( 1970, 1, 2, 9, 0, 0 ), new DateTime( 1972, 2, 29, 9, 0, 0 ), new DateTime( 2024, 6, 1, 9, 0, 0 ) };
			for ( int i = 0; i < seconds.Length; i++ )
			{
				JMSSJOBINFO info = new JMSSJOBINFO( new Japi._JMSSJOBINFO { tBgn = seconds[i], tEnd = seconds[i], tEndTime = seconds[i] } );
				JMSSJOBINFOEX infoEx = new JMSSJOBINFOEX( new Japi._JMSSJOBINFOEX { tBgn = seconds[i], tEnd = seconds[i], tEndTime = seconds[i] } );
				Assert.All( new[] { info.BgnTime, info.EndTime, info.RepeatEndTime, infoEx.BgnTime, infoEx.EndTime, infoEx.RepeatEndTime }, time => Assert.Equal( expected[i], time ) );
			}
		}
	}
}
