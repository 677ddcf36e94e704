namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// ControlJobAPIで使用する列挙型群
	/// </summary>
	public class ControlJob
	{
		/// <summary>ジョブの制御コード</summary>
		/// <remarks>ジョブの強制終了は抑止状態を生成します</remarks>
		public enum ControlCode
		{
			/// <summary>ジョブを強制終了します</summary>
			JMSS_CONTROL_TERMINATE = 0, 
			/// <summary>ジョブを一時的に中断します</summary>
			JMSS_CONTROL_SUSPEND = 1, 
			/// <summary>一時的に中断しているジョブを再開します</summary>
			JMSS_CONTROL_RESUME = 2, 
			/// <summary>着手待ち(待機ジョブ)のジョブを保留状態にします</summary>
			JMSS_CONTROL_HOLD = 4, 
			/// <summary>保留ジョブを着手待ちの状態にします</summary>
			JMSS_CONTROL_RELEASE = 5, 
			/// <summary>未着手のジョブを削除します</summary>
			JMSS_CONTROL_DELETE = 6, 
			/// <summary>ジョブを強制終了します</summary>
			JMSS_CONTROL_STOP = 7, 
			/// <summary>抑止状態を解除します</summary>
			JMSS_CONTROL_CONTINUE = 8, 
		}

	}
}
