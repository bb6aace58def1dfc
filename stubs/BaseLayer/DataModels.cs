// Stand-in for the maker's base library (DRADEVIO.OpenAPISDK.BaseLayer), which can't be had:
// the version types that the inner layer passes to AppRequest and reads back after Connect.
namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
    /// <summary>
    /// An OpenAPI protocol version.
    /// </summary>
    public class Version
    {
        public short Major;
        public short Minor;
    }

    /// <summary>
    /// The version that SoapInnerBase negotiates with the device.
    /// </summary>
    public class ExVersion : Version
    {
    }
}
