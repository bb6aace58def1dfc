/*
 * Serializable structs for the middle server setting call. The request names a panel language. The
 * reply holds that language, a list of input controls, and the screen's own data, such as link
 * buttons and an authentication entry. Each control record carries every control part side by
 * side, with a short Type picking the one that applies, and each list pairs an array with a
 * separate short count. Bounds and selector codes are plain shorts with no checks here.
 */
using System;

using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// ミドルサーバ設定 (Get_MiddleServer_Setting の入力)
    /// </summary>
    [Serializable]
    public struct cGetMiddleServerSettingIPData
    {
        public eComPanelLanguage Language;
    }

    [Serializable]
    public struct cGetMiddleServerSettingOPData
    {
        public cMiddleServerInf GetMiddleServerInf;
    }

    [Serializable]
    public struct cMiddleServerInf
    {
        public eComPanelLanguage Language;
        public cMiddleServerList MiddleServerList;
        public cMiddleServerScreenInf ScreenInf;
    }

    [Serializable]
    public struct cMiddleServerList
    {
        /// <summary>
        /// Nothing here keeps ArraySize equal to MiddleServerControl.Length.
        /// </summary>
        public short ArraySize;
        public cMiddleServerControl[] MiddleServerControl;
    }

    /// <summary>
    /// 入力コントロール; Type (1 to 10) tells which of the control parts is filled.
    /// </summary>
    [Serializable]
    public struct cMiddleServerControl
    {
        public string CustomName;
        public string Message;
        public string Id;
        public short UsageType;
        public short EditType;
        public cIcon Icon;
        /// <summary>
        /// A zeroed record has Type 0, which is outside the 1 to 10 range the summary names. All of
        /// its parts are at their defaults, with strings null.
        /// </summary>
        public short Type;
        public cStringControl StringControl;
        public cNumericControl NumericControl;
        public cToggleControl ToggleControl;
        public cDateAndTimeControl DateAndTimeControl;
        public cTextControl TextControl;
        public cStaticSelectionControl StaticSelectionControl;
        public cStaticMultipleSelectionControl StaticMultipleSelectionControl;
        public cStringSelectionControl StringSelectionControl;
        public cStringSelectionControl SearchStringControl;
    }

    [Serializable]
    public struct cIcon
    {
        public short No;
    }

    [Serializable]
    public struct cStringControl
    {
        public string Value;
        public short DisplayType;
        public short KeyBoardType;
        public short Min;
        public short Max;
    }

    [Serializable]
    public struct cNumericControl
    {
        /// <summary>
        /// Value, Min and Max are shorts, limited to -32768 through 32767. An unchecked cast of
        /// 40000 to short gives -25536, so range-check wider numbers before storing them.
        /// </summary>
        public short Value;
        public short DisplayType;
        public short InputType;
        public short Min;
        public short Max;
    }

    [Serializable]
    public struct cToggleControl
    {
        public bool Value;
        public string TrueButtonName;
        public string FalseButtonName;
    }

    [Serializable]
    public struct cDateAndTimeControl
    {
        public cDateAndTimeValue Value;
        public short DisplayType;
        public short DefaultType;
    }

    [Serializable]
    public struct cDateAndTimeValue
    {
        /// <summary>
        /// Like cJobDateTime, this has no seconds and no range checks, and its TimeZone is a
        /// separate Hour and Minute pair.
        /// </summary>
        public short Year;
        public short Month;
        public short Day;
        public short Hour;
        public short Minute;
        public cTimeZone TimeZone;
    }

    [Serializable]
    public struct cTimeZone
    {
        public short Hour;
        public short Minute;
    }

    [Serializable]
    public struct cTextControl
    {
        public string Value;
    }

    [Serializable]
    public struct cStaticSelectionControl
    {
        public string Value;
        public short ListType;
        public cSelectionList SelectionList;
    }

    [Serializable]
    public struct cStaticMultipleSelectionControl
    {
        public short ListType;
        public cControlValueList ValueList;
        public cSelectionList SelectionList;
    }

    [Serializable]
    public struct cSelectionList
    {
        /// <summary>
        /// ArraySize and Selection.Length are separate values, and Selection is null in a zeroed
        /// struct.
        /// </summary>
        public short ArraySize;
        public cStaticSelectionData[] Selection;
    }

    [Serializable]
    public struct cStaticSelectionData
    {
        public string Id;
        public string Name;
        public cIcon Icon;
    }

    /// <summary>
    /// StringSelectionControl (Type 9) と SearchStringControl (Type 10)
    /// </summary>
    [Serializable]
    public struct cStringSelectionControl
    {
        public string Value;
        public short ListType;
        /// <summary>
        /// ListButton is a single Id and Name pair, not a list like cSelectionList.
        /// </summary>
        public cListButton ListButton;
        public short KeyBoardType;
        public short Min;
        public short Max;
    }

    [Serializable]
    public struct cListButton
    {
        public string Id;
        public string Name;
    }

    [Serializable]
    public struct cMiddleServerScreenInf
    {
        public string Id;
        public string Message;
        public short Type;
        public cLinkButtonList LinkButtonList;
        /// <summary>
        /// Authentication belongs to the screen data rather than to each control, so there is one
        /// per screen.
        /// </summary>
        public cMiddleServerAuthentication Authentication;
    }

    [Serializable]
    public struct cLinkButtonList
    {
        public short ArraySize;
        /// <summary>
        /// As elsewhere, ArraySize and LinkButton.Length are separate values.
        /// </summary>
        public cLinkButton[] LinkButton;
    }

    [Serializable]
    public struct cLinkButton
    {
        public string Id;
        public string Name;
        public short Entry;
    }

    [Serializable]
    public struct cMiddleServerAuthentication
    {
        public string Title;
        public cAuthenticationExtensionSetting ExtensionSetting;
    }

    [Serializable]
    public struct cAuthenticationExtensionSetting
    {
        public string Id;
        public short Type;
        public string Name;
    }
}
