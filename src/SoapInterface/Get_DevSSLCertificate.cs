/*
 * Fills the caller's certificate data from the issuer, subject and validity values already stored
 * in SoapInnerBase, without sending any request to the device.
 */
using System;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Outer;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    public class Get_DevSSLCertificate
    {
        /// <summary>
        /// プロトコルを実行する 
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBase</param>
        /// <param name="OutputData">証明書認証情報</param>
        /// <returns>戻り値</returns>
        public int Execute(SoapInnerBase objInnerBase, ref cGetDevSSLCertificateOPData OutputData)
        {
            // Returns -1 unless one of the four copies throws; in that case the exception is
            // written to the debug output and -7 is returned.
            try
            {
                OutputData.tbsCertificateInf.Issuer = objInnerBase.m_Issuer;
                OutputData.tbsCertificateInf.Subject = objInnerBase.m_Subject;
                OutputData.tbsCertificateInf.Validity.notBefore = objInnerBase.m_notBefore;
                OutputData.tbsCertificateInf.Validity.notAfter = objInnerBase.m_notAfter;
                return -1;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return -7;
            }
        }
    }
}
