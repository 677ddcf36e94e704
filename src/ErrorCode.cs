/*
 * Lists the error codes the API calls return, as a single int-backed enum nested in a class.
 * Nearly every value shares the 0x600000 prefix and counts upward in hexadecimal with some gaps,
 * so these codes differ only in their low byte. One code sits outside that block.
 */
namespace CALTETIX.LorsaVel.Jmss.JAPI.Interop
{
	/// <summary>
	/// 各APIで返されるエラーコードの列挙型
	/// </summary>
	public class ErrorCode
	{
		/// <summary>
		/// Because the backing type is int, a returned int can be cast straight to Code. An int not
		/// listed here still casts without error but equals no named member, so ToString gives the
		/// bare number.
		/// </summary>
		public enum Code : int
		{
			/// <summary>
			/// 0x60000000 is 1610612736, which is below int.MaxValue, so every value in this enum
			/// is positive.
			/// </summary>
			JMSS_PARAM_ERROR                     = unchecked((int)0x60000000),   //入力パラメタのエラー
			JMSS_NOT_ENOUGH_MEMORY               = unchecked((int)0x60000001),   //メモリ不足です
			JMSS_NO_CONNECT                      = unchecked((int)0x60000002),   //API受付先未起動（ネットマネージャとの通信に失敗）
			JMSS_NOGET_SERVERNAME                = unchecked((int)0x60000003),   //サーバ名解析エラー
			JMSS_SECURITY_NO_USE                 = unchecked((int)0x60000004),   //実行権限なし（実行権がない）
			JMSS_SECURITY_NO_THROW               = unchecked((int)0x60000005),   //投入権限なし（キュー投入権限なし）
			JMSS_SECURITY_NO_STOP                = unchecked((int)0x60000006),   //中断権限なし（キュー中断権限なし）
			JMSS_QUEUE_NOTFOUND                  = unchecked((int)0x60000007),   //キュー未定義
			JMSS_QUEUE_FULL                      = unchecked((int)0x60000008),   //キューフル（滞留数>=運転数）
			JMSS_QUEUE_CLOSED                    = unchecked((int)0x60000009),   //キュークローズ中
			JMSS_NO_JOB                          = unchecked((int)0x6000000a),   //ジョブなし
			JMSS_NOWATCH                         = unchecked((int)0x6000000b),   //ジョブが標準出力リダイレクト指定ジョブでない
			JMSS_TIMEOUT                         = unchecked((int)0x6000000c),   //タイムアウト（指定時間経過）
			JMSS_NO_ENOUGH_BUF                   = unchecked((int)0x6000000d),   //標準出力受け取りバッファの不足
			JMSS_CANCEL                          = unchecked((int)0x6000000e),   //標準出力受け取り中止（取得中のジョブが削除されたとき）
			/// <summary>
			/// The numbering skips 0x6000000f, so no member has that value.
			/// </summary>
			JMSS_NO_TERMINATE                    = unchecked((int)0x60000010),   //ジョブで強制終了コマンドを使用
			JMSS_WSEML_JOB                       = unchecked((int)0x60000011),
			JMSS_NO_SEND_EVENT                   = unchecked((int)0x60000012),   //send_event_exclude ==TRUEの場合
			JMSS_SECURITY_ERROR                  = unchecked((int)0x60000013),   //実行権より強いジョブの制御
			JMSS_NO_PAUSE                        = unchecked((int)0x60000014),   //中断ジョブでないとき
			JMSS_NO_RESTART                      = unchecked((int)0x60000015),   //previouslfRestart == TRUEの場合
			JMSS_NOT_JOBNET                      = unchecked((int)0x60000016),   //このジョブは実行中でないので、無視します
			JMSS_ERROR_NOGET_ENVIRONMENT         = unchecked((int)0x60000017),   //ユーザ環境が正常に取得できませんでした
			JMSS_NO_CHAILDJOB                    = unchecked((int)0x60000018),   //子ジョブが存在しないのでジョブの新規起動要求が
			JMSS_PARENTJOB_TERMINATE             = unchecked((int)0x60000019),   //起動時、規定の優先度(JMSS_PARENTJOB_PRI)にて
			/// <summary>
			/// After 0x19 the values jump to 0x20, so 0x1a through 0x1f have no member.
			/// </summary>
			JMSS_POWEROFF_TERMINATE              = unchecked((int)0x60000020),   //ジョブネットの強制終了がタイムアウトになったの
			JMSS_EXCLUSIVE_ERROR                 = unchecked((int)0x60000021),   //このジョブが使用しているビジネスは同時に使
			JMSS_NOGET_PRODUCT_ID                = unchecked((int)0x60000022),   //IDがない(有効なIDがない)
			JMSS_NOT_REPORT_EVENT                = unchecked((int)0x60000023),   //報告されていないイベント
			JMSS_NOT_INSTALLED                   = unchecked((int)0x60000024),   //設定ファイルの該当セクションがない
			JMSS_NO_HOLD                         = unchecked((int)0x60000025),   //ジョブの状態が待機ジョブでない
			/// <summary>
			/// 0x26 and 0x27 are skipped between JMSS_NO_HOLD and this member.
			/// </summary>
			JMSS_NO_RELEASE                      = unchecked((int)0x60000028),   //貯留ジョブでない/キューがオープンしている
			JMSS_NO_DELETE                       = unchecked((int)0x60000029),   //ジョブの状態が他ジョブの終了待ち/すでに起動された
			JMSS_OVERLAP_JOBNO                   = unchecked((int)0x60000030),   //さっきまで投入されていたジョブと重複した
			JMSS_NO_STOP                         = unchecked((int)0x60000031),   //中断ジョブである/中断方法が抑止ではない
			JMSS_NO_CONTINUE                     = unchecked((int)0x60000032),   //抑止状態のジョブではない
			JMSS_SECURITY_NO_CONTROL             = unchecked((int)0x60000033),   //ジョブキュー制御権限がない
			/// <summary>
			/// Values 0x34 through 0x41 have no member, and this one follows at 0x42.
			/// </summary>
			JMSS_BADPATH                         = unchecked((int)0x60000042),   //入力パラメータ誤り
			/// <summary>
			/// This value is 0x60100000, which lies apart from the 0x600000xx block, so a match on
			/// the 0x600000 prefix alone does not include it.
			/// </summary>
			JMSS_NO_JOBNO                        = unchecked((int)0x60100000),   //ジョブ番号エラー
		}
	}
}
