namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
    /// <summary>
    /// Results returned by Execute: -1 success, -4 fault reply, -7 exception.
    /// </summary>
    public static class Enum
    {
        public const int RET_OK = -1;
        public const int RET_NG_FAULT = -4;
        public const int RET_NG_EXCEPT = -7;
    }

    /// <summary>
    /// Results returned by Execute: -1 success, -4 operation failed, -7 exception, -8 response error.
    /// </summary>
    public enum eSDKReturnNum
    {
        NO_ERROR = -1,
        REQUEST_ERROR = -4,
        WEB_ERROR = -7,
        RES_ERROR = -8,
    }

    /// <summary>
    /// Results returned by Execute: -1 success, -4 fault reply, -7 exception.
    /// </summary>
    public enum eRetCode
    {
        SDK_OK = -1,
        SDK_ERR_FAIL = -4,
        SDK_ERR_COMMUNICATION = -7,
    }
}
