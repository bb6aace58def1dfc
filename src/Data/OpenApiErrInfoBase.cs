/*
 * Holds one error record: a description that starts as "No Error" and a detail string that stays
 * null until set.
 */
namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
	/// <summary>
	/// OpenApiErrInfoBase の概要;
	/// </summary>
	[System.Serializable]

	public class OpenApiErrInfoBase
	{
		protected string strDescription;
		protected string strDetail;

		public OpenApiErrInfoBase()
		{
			strDescription = "No Error";
		}

		public string Detail
		{
			get{ return strDetail; }
			set{ strDetail = value; }
		}
		public string Description
		{
			get{ return strDescription; }
			set{ strDescription = value; }
		}
	}
}
