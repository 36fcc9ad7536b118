/*
 * Holds the string result codes the program uses: "0" for success, codes prefixed UC for common
 * failures, and codes prefixed LOGIN for login and account operations. Each group uses its own
 * numeric range within the prefix.
 */
namespace CysaRex.Service.Http
{
    public class ERROR
    {
        //-------------------------
        // COMMON ERRORS
        //-------------------------
        public const string SUCCESS = "0";
        public const string NO_DATA = "UC0000";
        public const string FAIL_PID_SEARCH = "UC0001";

        public const string PROBLEM_NOTIFY_SETUP = "UC4000";

        public const string PROBLEM_ATTACH_FILE_INFO_SAVE = "UC5000";
        public const string PROBLEM_ATTACH_FILE_SAVE = "UC5001";
        public const string PROBLEM_MAIN_COUNT_SEARCH = "UC5002";
        public const string PROBLEM_ATTACH_FILE_DELETE = "UC5003";

        public const string NO_ACCESS_RIGHT = "UC6000";
        public const string LOGIN_OTHER_DEVICE_OLD = "UC6001";

        //-------------------------
        // LOGIN ERRORS
        //-------------------------
        public const string LOGIN_OTHER_DEVICE = "UC6200";
        /// <summary>
        /// The login group mixes prefixes. LOGIN_OTHER_DEVICE above uses a UC code, and the rest
        /// use LOGIN with a three-digit number.
        /// </summary>
        public const string WRONG_ID_OR_PW = "LOGIN000";
        public const string PROBLEM_LOGIN = "LOGIN001";
        public const string PROBLEM_LOGOUT = "LOGIN002";
        public const string PROBLEM_CHANGE_PUSHID = "LOGIN003";
        public const string FAIL_CHANGE_PW = "LOGIN004";
        public const string FAIL_CHANGE_COMP = "LOGIN005";
        public const string PROBLEM_CHANGE_PRF_IMG ="LOGIN006";
        public const string PROBLEM_CHANGE_PW = "LOGIN007";
        public const string PROBLEM_CHANGE_BASIC_COMP = "LOGIN008";
        public const string PROBLEM_CHANGE_PUSH_STATUS = "LOGIN009";
        public const string WRONG_APP = "LOGIN999";
    }
}
