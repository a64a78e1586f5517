/*
 * Holds one application-wide string constant.
 */
namespace AppConst
{
    /// <summary>
    /// アプリケーション定数クラス
    /// </summary>
    public static class AppConst
    {
        /// <summary>
        /// As a const, this value is compiled into each calling assembly.
        /// </summary>
        public const string MSGBOX_TITLE = "発見伝NoticeBusiness";
    }
}
