/*
 * Plain serializable structs and enums that carry the inputs and outputs of the download font and
 * download macro queries. Each input pairs a PDL type with an offset range. Each output wraps a
 * list of per-file records together with a separate short count. The font and macro sides mirror
 * each other, except that font records add Number and the font source enum adds Internal and
 * Error.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// PDL of the downloaded files asked for. Get_FileInf_Font and Get_FileInf_Macro name the
    /// same two values two ways.
    /// </summary>
    public enum eFileInfPdlType
    {
        eFileInfPdlType_Pcl = 1,
        eFileInfPdlType_Ps = 2,
        /// <summary>
        /// Pcl and Ps are aliases, so value 1 has two names and Enum.ToString may print either one.
        /// default(eFileInfPdlType) is 0, which matches no member.
        /// </summary>
        Pcl = eFileInfPdlType_Pcl,
        Ps = eFileInfPdlType_Ps,
    }

    [Serializable]
    public struct cFileInfObtainCondition
    {
        public cOffsetRange OffsetRange;
    }

    [Serializable]
    public struct cOffsetRange
    {
        public int Start;
        public int Length;
    }

    /// <summary>
    /// ダウンロードフォント情報 (Get_FileInf_Font の入力)
    /// </summary>
    [Serializable]
    public struct cGetFileInfFontIPData
    {
        public eFileInfPdlType PdlType;
        public cFileInfObtainCondition ObtainCondition;
    }

    [Serializable]
    public struct cGetFileInfFontOPData
    {
        public cDownloadFontList FileInf;
    }

    [Serializable]
    public struct cDownloadFontList
    {
        /// <summary>
        /// ArraySize is a separate short, so nothing here keeps it equal to FileInfo.Length.
        /// </summary>
        public short ArraySize;
        public cDownloadFont[] FileInfo;
    }

    [Serializable]
    public struct cDownloadFont
    {
        public long DownloadFileID;
        public string Name;
        public eDownloadFontPdlType PdlType;
        public eDownloadFontSource Source;
        public int Number;
        public int Id;
    }

    /// <summary>
    /// This enum starts at 0, unlike eFileInfPdlType. Casting eFileInfPdlType.Pcl (value 1) to this
    /// type gives eDownloadFontPdlType_Ps.
    /// </summary>
    public enum eDownloadFontPdlType { eDownloadFontPdlType_Pcl, eDownloadFontPdlType_Ps }

    public enum eDownloadFontSource { eDownloadFontSource_Hdd, eDownloadFontSource_Internal, eDownloadFontSource_Ram, eDownloadFontSource_Error }

    /// <summary>
    /// ダウンロードマクロ情報 (Get_FileInf_Macro の入力)
    /// </summary>
    [Serializable]
    public struct cGetFileInfMacroIPData
    {
        public eFileInfPdlType PdlType;
        public cFileInfObtainCondition ObtainCondition;
    }

    [Serializable]
    public struct cGetFileInfMacroOPData
    {
        public cDownloadMacroList FileInf;
    }

    [Serializable]
    public struct cDownloadMacroList
    {
        public short ArraySize;
        public cDownloadMacro[] FileInfo;
    }

    [Serializable]
    public struct cDownloadMacro
    {
        public long DownloadFileID;
        public string Name;
        public eDownloadMacroPdlType PdlType;
        public eDownloadMacroSource Source;
        public int Id;
    }

    public enum eDownloadMacroPdlType { Pcl, Ps }

    public enum eDownloadMacroSource { HDD, RAM }
}
