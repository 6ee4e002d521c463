/*
 * Card-model enumerations: the field categories and the packed field id built from them, card
 * sides, share groups with their size limits, address formats, and the UI and recognition language
 * sets. The declaration order of WCFieldCateID matters because WSCard range-checks its
 * user-defined block and WSField shifts a category left by four bits to form a WCFieldID. WSKernel
 * matches WCUI_CharSet and WRECOG_CharSet first by equal value and then by low byte, so their
 * numbers carry that mapping.
 */
namespace MiriVio
{
    // a card field's category: its name is read back as the name of MLG_WSBCARDFIELD.strID
    public enum WCFieldCateID
    {
        /// <summary>
        /// Values run from zero in declaration order, so First_Name is 1, CategoryID is 36 and
        /// Sync_UUID is 100. Moving or inserting a member changes stored field ids and the share
        /// group that WSCard assigns.
        /// </summary>
        NULL = 0,
        First_Name,
        Middle_Name,
        Last_Name,
        Name,
        Prefix,
        Suffix,
        Pronu_Name,
        Pronu_First_Name,
        Pronu_Last_Name,
        Company,
        Pronu_Company,
        Position,
        Department,
        Office_Address,
        Home_Address,
        Other_Address,
        Office_TEL,
        Home_TEL,
        Other_TEL,
        GoogleVoice,
        IPhone,
        Office_FAX,
        Home_FAX,
        Company_Main_TEL,
        Pager,
        Mobile,
        Office_Email,
        Home_Email,
        Other_Email,
        Office_Web,
        Home_Web,
        Other_Web,
        HomePage,
        Blog,
        PersonInfo,
        CategoryID,
        Nick_Name,
        Birthday,
        Anniversary,
        Other_Date,
        Note,
        Corpate_Number,
        Mdy_Time,
        Crt_Time,
        /// <summary>
        /// User_Define (45) through User_Define15 (60) must stay contiguous, because
        /// WSCard.GetShareGroupByCateID puts all sixteen of them in SG_USERDEFINE with a single
        /// range test.
        /// </summary>
        User_Define,
        User_Define1,
        User_Define2,
        User_Define3,
        User_Define4,
        User_Define5,
        User_Define6,
        User_Define7,
        User_Define8,
        User_Define9,
        User_Define10,
        User_Define11,
        User_Define12,
        User_Define13,
        User_Define14,
        User_Define15,
        Msn,
        Skype,
        QQ,
        YahooMessage,
        ICQ,
        Google_Talk,
        Jabber,
        AIM,
        Pic_Name,
        PhotoPic_Name,
        AudioPic_Name,
        CustomCode_Name,
        Recognize_charset,
        Datasrc_charset,
        Dispsrc_charset,
        Logo_Pic_Name,
        Card_ID,
        LabelID,
        Status,
        ExtraInfo,
        CardSideType,
        CardFrontBackID,
        CardSideLength,
        Index_FirstName,
        Index_LastName,
        Index_Company,
        Index_Full_Name,
        Index_Full_Name_Aaia,
        Create_Type,
        User_Custom_Head,
        User_Custom_Content,
        Favorite,
        PP_ACNT_ID,
        PP_ACNT_TYPE,
        PP_CARD_ID,
        Temp_Location,
        View_Chars,
        Deleted,
        Sync_Revision,
        Sync_UUID
    }

    // a field id packs category and sequence: (cate << 4) | seq
    public enum WCFieldID
    {
        NULLFIELD = 0,
        /// <summary>
        /// Only the empty id and the category field at sequence 0 are named; other ids are made by
        /// casting, and CategoryID here is 36 &lt;&lt; 4 = 576.
        /// </summary>
        CategoryID = (int)WCFieldCateID.CategoryID << 4
    }

    public enum CARDSIDE
    {
        CS_NOLINK,
        CS_FRONT,
        CS_BACK
    }

    public enum SHARE_GROUP
    {
        SG_NAME,
        SG_COMPANY,
        SG_PHONE,
        SG_ADDRESS,
        SG_IMS,
        SG_EMAIL,
        SG_DATE,
        SG_WEB,
        SG_NORMAL,
        SG_CATEGORY,
        SG_NICKNAME,
        SG_IMAGEFILES,
        SG_USERDEFINE,
        SG_USERCUSTOM
    }

    public enum SHARE_GROUP_MAX_COUNT
    {
        SGMC_NOLIMIT = -1,
        /// <summary>
        /// The value 16 equals the count of sequences 0–15 that the low four bits of a WCFieldID
        /// can hold.
        /// </summary>
        SGMC_PHONE = 16,
        SGMC_EMAIL = 16,
        SGMC_WEB = 16,
        SGMC_IMS = 16,
        SGMC_ADDRESS = 16,
        SGMC_DATE = 16
    }

    // the numbers are the address kernel's format ids
    public enum ADDR_FMT
    {
        AF_NONE = 0,
        AF_KOREA = 1,
        AF_JAPAN = 2,
        AF_EUROPE = 3,
        AF_USA = 4,
        AF_TAIWAN = 5
    }

    public enum COUNTRY_IN_ADDRESS_DISPLAY
    {
        CIAD_WITH_COUNTRY,
        CIAD_NOCOUNTRY,
        CIAD_ONE_COUNTRY_NOT_DISPLAY
    }

    // UI languages, by Windows LANGID
    public enum WCUI_CharSet
    {
        ARABIC = 0x0401,
        /// <summary>
        /// CHINESE_TC and CHINESE_SC share the low byte 0x04, and PORTUGUESE and PORTUGUESE_BZ
        /// share 0x16. When WSKernel falls back to the low byte, it returns the numerically smaller
        /// member of each pair.
        /// </summary>
        CHINESE_TC = 0x0404,
        CHINESE_SC = 0x0804,
        CROATIAN = 0x041A,
        CZECH = 0x0405,
        DANISH = 0x0406,
        DUTCH = 0x0413,
        ENGLISH = 0x0409,
        FINNISH = 0x040B,
        FRENCH = 0x040C,
        GERMAN = 0x0407,
        GREECE = 0x0408,
        HUNGARIAN = 0x040E,
        INDONESIAN = 0x0421,
        ITALIAN = 0x0410,
        JAPANESE = 0x0411,
        KOREAN = 0x0412,
        NORWEGIAN = 0x0414,
        POLISH = 0x0415,
        PORTUGUESE = 0x0816,
        PORTUGUESE_BZ = 0x0416,
        ROMANIAN = 0x0418,
        RUSSIAN = 0x0419,
        SLOVAK = 0x041B,
        SPANISH = 0x0C0A,
        SWEDISH = 0x041D,
        THAI = 0x041E,
        TURKISH = 0x041F,
        UKRAINIAN = 0x0422
    }

    // recognition languages: one language by its LANGID, an _AUTO one by its primary language id alone
    public enum WRECOG_CharSet
    {
        /// <summary>
        /// PP_NULL means no recognition language; WSKernel converts it to ENGLISH for the UI, and
        /// WSCard converts it to KL_NONE.
        /// </summary>
        PP_NULL = 0,
        PP_CHARSET_CHINESE_TAIWAN = 0x0404,
        PP_CHARSET_CHINESE_PRC = 0x0804,
        PP_CHARSET_CHINESE_HK = 0x0C04,
        PP_CHARSET_JAPANESE = 0x0411,
        PP_CHARSET_KOREAN = 0x0412,
        PP_CHARSET_RUSSIAN = 0x0419,
        PP_CHARSET_ARABIC = 0x0401,
        PP_CHARSET_GREEK = 0x0408,
        PP_CHARSET_PORTUGUESE_BRAZIL = 0x0416,
        PP_CHARSET_CZECH = 0x0405,
        PP_CHARSET_TURKISH = 0x041F,
        /// <summary>
        /// SLOVENIAN has no equal UI value and no UI value with low byte 0x24, so it converts to
        /// the UI as ENGLISH.
        /// </summary>
        PP_CHARSET_SLOVENIAN = 0x0424,
        /// <summary>
        /// Each _AUTO value equals the low byte of the matching UI LANGID, which lets WSKernel turn
        /// GERMAN 0x0407 into GERMAN_AUTO 0x07 and back again.
        /// </summary>
        PP_CHARSET_CHINESE_AUTO = 0x04,
        PP_CHARSET_ENGLISH_AUTO = 0x09,
        PP_CHARSET_GERMAN_AUTO = 0x07,
        PP_CHARSET_FRENCH_AUTO = 0x0C,
        PP_CHARSET_ITALIAN_AUTO = 0x10,
        PP_CHARSET_SPANISH_AUTO = 0x0A,
        PP_CHARSET_POLISH_AUTO = 0x15,
        PP_CHARSET_DUTCH_AUTO = 0x13,
        PP_CHARSET_SWEDISH_AUTO = 0x1D,
        PP_CHARSET_NORWEGIAN_AUTO = 0x14,
        PP_CHARSET_DANISH_AUTO = 0x06,
        PP_CHARSET_FINNISH_AUTO = 0x0B,
        PP_CHARSET_HUNGARIAN_AUTO = 0x0E,
        PP_CHARSET_PORTUGUESE_AUTO = 0x16,
        PP_CHARSET_ROMANIAN_AUTO = 0x18
    }

    public enum WCSystem_CharSet
    {
        ENGLISH = 0x0409
    }

    public enum WCUDUserfor
    {
        UD_UNRECOG,
        UD_ASIA,
        UD_ALPHA
    }

    public enum ValidateUsefor
    {
        VUFSUCCESS,
        VUFKEYEMPTY,
        VUFNAMEEMPTY
    }

    public enum INDEX_TYPE
    {
        IT_JAMO,
        IT_ZHUYIN,
        IT_HANYIN
    }

    public enum UI_TREEMODE
    {
    }
}
