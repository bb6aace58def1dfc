namespace DRADEVIO.OpenApiSDKv3.Inner.Services
{
    /// <summary>
    /// Results of the login requests, in the same values as SoapException.ErrorCode.
    /// </summary>
    public enum CompletionCode
    {
        SOAPERR_SUCCESS = -1,
        SOAPERR_AUTHILLEGALPASSWORD = -6,
        SOAPERR_NOTRANSMIT = -7,
        SOAPERR_ERROR = -9,
        SOAPERR_GETAUTHSETTING = -16,
    }
}

namespace DRADEVIO.OpenApiSDKv3.Inner.SDKBaseLibrary
{
}

namespace SDKBaseLibrary
{
}
