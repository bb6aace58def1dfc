/*
 * Keeps a table of error records, each with a description and a detail string, keyed by an
 * integer. The constructor creates key 0 as the default record. Lookups for keys that were never
 * added fall back to that record, so reads and writes with an unknown key read or change the
 * default record.
 */
using System.Collections;

namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
	[System.Serializable]
	public class OpenApiErrInfo
	{
		/// <summary>
		/// Maps int keys to OpenApiErrInfoBase records; entry 0 is added by the constructor.
		/// </summary>
		protected Hashtable errInfoHshTbl = null;
		/// <summary>
		/// Points at the most recently created record; lookups go through the table, not through
		/// this field.
		/// </summary>
		protected OpenApiErrInfoBase errInfoInnr = null;

		public OpenApiErrInfo()
		{
			if( null == errInfoHshTbl ) {
				errInfoHshTbl = new Hashtable();
			}
			errInfoInnr = new OpenApiErrInfoBase();
			errInfoHshTbl.Add(0, errInfoInnr );
		}
		public OpenApiErrInfo(int iKey) : this()
		{
			AddTable( iKey );
		}
		public bool AddTable(int iKey)
		{
			try {
				if( null == errInfoHshTbl ) {
					errInfoHshTbl = new Hashtable();
				}
				// Key 0 and keys already present are left unchanged but still report true; false
				// comes only from an exception.
				if( !errInfoHshTbl.ContainsKey(iKey) &&  0 != iKey) {
					errInfoInnr = new OpenApiErrInfoBase();
					errInfoHshTbl.Add( iKey, errInfoInnr );
				}
				return true;
			}
			catch (System.Exception ) {

			}
			return false;
			
		}

		/// <summary>
		/// Also returns true when the key is absent. Removing key 0 is allowed, after which unknown
		/// keys find no record and the getters return their fallback strings.
		/// </summary>
		public bool RemoveTable(int iKey)
		{
			if( null == errInfoHshTbl ) {
				return false;
			}
			try {
				if( ! errInfoHshTbl.ContainsKey(iKey) ) {
					return true;
				}
				errInfoHshTbl.Remove( iKey );
				return true;
			}
			catch (System.Exception ) {

			}
			return false;
			
		}




		private OpenApiErrInfoBase GetErrInfoObj(int iKey)
		{

			if( null == errInfoHshTbl ) {
				return null;
			}

			try {

				IDictionaryEnumerator enm = errInfoHshTbl.GetEnumerator();

				// 登録されていないキーだったら無条件でDefaultインスタンスを返す
				if( ! errInfoHshTbl.ContainsKey( iKey ) ) {
					iKey = 0;
				}

				// Scans the table for the key, which may have been replaced by 0 above; the result
				// is null if even key 0 has been removed.
				while( enm.MoveNext() ) {
					if( iKey == (int)enm.Key ) {
						return (OpenApiErrInfoBase)enm.Value;
					}
				}

			}
			catch (System.Exception ) {

			}
			return null;
		}


		public string GetDetail(int iKey)
		{
			try {
				OpenApiErrInfoBase objErrInfo = GetErrInfoObj( iKey );
				if( null != objErrInfo ) {
					return objErrInfo.Detail;
				}
			}
			catch (System.Exception ) {

			}
			// No record found gives an empty detail.
			return "";
		}
		/// <summary>
		/// With an unregistered key this writes into the default record at key 0. For example,
		/// SetDetail(7, x) with 7 never added changes what GetDetail returns for every unknown key.
		/// </summary>
		public bool SetDetail(int iKey, string detail)
		{
			try {
				OpenApiErrInfoBase objErrInfo = GetErrInfoObj( iKey );
				if( null != objErrInfo ) {
					objErrInfo.Detail = detail;
					return true;
				}
			}
			catch (System.Exception ) {

			}
			return false;
			
		}

		public string GetDescription(int iKey)
		{
			try {
				OpenApiErrInfoBase objErrInfo = GetErrInfoObj( iKey );
				if( null != objErrInfo ) {
					return objErrInfo.Description;
				}
			}
			catch (System.Exception ) {

			}
			// No record found gives the same "No Error" text that a new record starts with.
			return "No Error";
		}
		public bool SetDescription(int iKey, string desc)
		{
			try {
				OpenApiErrInfoBase objErrInfo = GetErrInfoObj( iKey );
				if( null != objErrInfo ) {
					objErrInfo.Description = desc;
					return true;
				}
			}
			catch (System.Exception ) {

			}
			return false;
			
		}

	}
}
