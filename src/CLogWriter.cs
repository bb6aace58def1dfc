/*
 * Keeps process-wide logging settings in static fields and appends text lines to a log file.
 * LoadLogSettings reads an XML settings file that sits next to the assembly, which can turn
 * logging off or redirect it to another file in that folder. WriteLog then uses whatever those
 * fields hold. If LoadLogSettings is never called, or fails, logging stays on and writes to a
 * relative default name.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace DRADEVIO.OpenApiSDKv3.Inner
{
    // ------------------------------------------------------
    //   Declaration of Log Writer Class

    public class CLogWriter
    {
        /// <summary>
        /// Logging is on by default. Only the WriteLog attribute read by LoadLogSettings changes
        /// it.
        /// </summary>
        private static bool _bWriteLog = true;
        /// <summary>
        /// This is a bare name, so until LoadLogSettings replaces it the file lands in the
        /// process's current directory.
        /// </summary>
        private static string _strLogFileName = "PSNLog.csv";

        /// <summary>
        /// Log設定（PSNSettingData.xmlの読み込み）
        /// </summary>
        public static void LoadLogSettings()
        {
            try
            {
                // The settings file and a named log file are looked up in the assembly folder,
                // whatever the process's current directory.
                string strAppFolderPathWithBackSlash = new CLogWriter().GetAppFolderPath(true);
                string strPsnSettingsFilePath = strAppFolderPathWithBackSlash + "PSNSettingData.xml";
                XmlDocument xmldoc = new XmlDocument();

                using FileStream fileStrm = new FileStream(strPsnSettingsFilePath,
                                                     FileMode.Open,
                                                     FileAccess.Read);
                // If the file is missing, the FileStream constructor above has already thrown.
                // Control goes to the catch and both defaults stay.
                if (File.Exists(strPsnSettingsFilePath))
                {

                    StreamReader inputStrm = new StreamReader(fileStrm);
                    xmldoc.Load(inputStrm);

                    XmlNodeList nodeList = xmldoc.GetElementsByTagName("IsLogRequired");
                    // When there is no IsLogRequired element, the indexer yields null and the next
                    // member access throws, which leaves both settings unchanged.
                    XmlAttributeCollection attrColl = nodeList[0].Attributes;

                    // The switch is set before WriteLogFileName is read. A missing
                    // WriteLogFileName attribute therefore still changes logging on or off, but
                    // not the file name.
                    _bWriteLog = System.Convert.ToBoolean(attrColl["WriteLog"].Value);
                    // パス指定ない場合は、アプリケーションパスに保存
                    if (attrColl["WriteLogFileName"].Value != "")
                    {
                        _strLogFileName = strAppFolderPathWithBackSlash + attrColl["WriteLogFileName"].Value;
                    }
                }

            }
            catch (Exception)
            {
                return;
            }

        }

        /// <summary>
        /// アプリケーションパスの取得
        /// </summary>
        /// <param name="bAddBlkSlash">アプリケーションパスの最後の文字に「\」をつける</param>
        /// <returns>アプリケーションパス</returns>
        public string GetAppFolderPath(bool bAddBlkSlash)
        {
            string strAssyFilePath = Assembly.GetExecutingAssembly().Location;
            int nPointPos = strAssyFilePath.IndexOf("OpenApiSDKv3Inner.dll");

            if (nPointPos == -1)
            {
                // If the assembly file has any other name, the result is null. LoadLogSettings
                // then concatenates it into a bare relative path.
                return null;
            }

            // Cutting at the match keeps the folder with its trailing separator. For example,
            // C:\App\OpenApiSDKv3Inner.dll gives C:\App\.
            string strPath = strAssyFilePath.Remove(nPointPos);

            return strPath;
        }


        /// <summary>
        /// Log出力（既定の出力Fileは PSNLog.csv）
        /// </summary>
        /// <param name="strToAppend">出力文字列</param>
        public static void WriteLog(string strToAppend)
        {

            if (_bWriteLog == false)
            { }
            else
            {
                try
                {
                    // Append mode creates the file when needed. The file is reopened and closed on
                    // every call, so each line reaches the disk before the method returns.
                    StreamWriter sWriter = new StreamWriter(_strLogFileName, true);
                    sWriter.WriteLine(strToAppend);
                    sWriter.Close();
                }
                catch (Exception)
                {
                    // A failed write is dropped and the caller is not told.
                    return;
                }

            }
        }
    }
}
