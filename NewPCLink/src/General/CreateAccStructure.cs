/*
 * Holds the codes for an account creation result, a height unit set and a record of one patient's
 * login and meter details.
 */
namespace NewPCLink.General
{
    // 建立帳號申請結果 2011/10/27
    public enum CreateAccResult : byte
    {
        Success = 0,
        XMLFormatError = 1,
        ContentError = 2,
        Duplicate = 3,
        OtherError = 9,
        /// <summary>
        /// 255, the top byte value, sits apart from the result codes 0 to 9.
        /// </summary>
        NoResult = 255
    }

    public enum HeightUnitEnum : byte
    {
        cm = 0,
        inch = 1
    }

    // 20100315, 存放病人帳號、密碼、量測儀型號與序號
    public struct PatientStructure
    {
        /// <summary>
        /// As struct fields, these strings are null until set.
        /// </summary>
        public string pid;          // 病歷號碼
        public string acct;         // Log In 帳號
        public string ppwd;         // Log in 密碼
        public string meterType;    // 型號
        public string meterSN;      // 產品序號
    }
}
