/*
 * Holds shared string constants: the identifiers of this module, its three functions and the login
 * module, plus two user-facing messages shown during key entry.
 */
namespace ModuleManager.Commons
{
    public class Constants
    {
        #region const
        public const string MODULE_ID = "MD_01";
        public const string MODULE_MANAGER_FUNCTION_ID = "MD_01_01";
        public const string GROUP_MANAGER_FUNCTION_ID = "MD_01_02";
        public const string USER_ACCOUNT_MANAGER_ID = "MD_01_03";
        public const string MODULE_LOGIN_ID = "MD_LOGIN";
        public const string PLEASE_INSERT_KEY_CODE = "Hãy nhập key!";
        public const string KEY_ERROR = "Key không đúng, hãy nhập lại key!";
        #endregion
    }
}
