/*
 * Static classification helpers for cards and for language conversion. WSCard sorts a recognition
 * charset into one of the kernel's language families, and sorts a field category into the share
 * group it belongs to. WSKernel converts between recognition charsets and UI charsets by trying an
 * equal numeric value first and then matching on the low byte of the LANGID. None of these methods
 * keeps state, and input that matches nothing gets a default value instead of an error.
 */
using System;

namespace MiriVio
{
    public class WSCard : WSCardBase
    {
        //the recognition kernel's language families
        public enum KernelLangID
        {
            KL_NONE,
            KL_ENGLISH,
            KL_EUROPEAN,
            KL_CHINESE,
            KL_JAPANESE,
            KL_KOREAN
        }

        /// <summary>
        /// Only ENGLISH_AUTO becomes KL_ENGLISH, and the Chinese auto value and its three regional
        /// LANGIDs become KL_CHINESE. Every value not listed falls to KL_EUROPEAN, including
        /// Russian, Arabic, Greek and values outside the enum; for example, PP_CHARSET_GERMAN_AUTO
        /// (0x07) gives KL_EUROPEAN.
        /// </summary>
        public static KernelLangID GetKernelLangIDbyRecogID(WRECOG_CharSet rCharset)
        {
            switch (rCharset)
            {
                case WRECOG_CharSet.PP_NULL:
                    return KernelLangID.KL_NONE;
                case WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO:
                    return KernelLangID.KL_ENGLISH;
                case WRECOG_CharSet.PP_CHARSET_CHINESE_AUTO:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_PRC:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_HK:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN:
                    return KernelLangID.KL_CHINESE;
                case WRECOG_CharSet.PP_CHARSET_JAPANESE:
                    return KernelLangID.KL_JAPANESE;
                case WRECOG_CharSet.PP_CHARSET_KOREAN:
                    return KernelLangID.KL_KOREAN;
                default:
                    return KernelLangID.KL_EUROPEAN;
            }
        }

        public static SHARE_GROUP GetShareGroupByCateID(WCFieldCateID nCate)
        {
            // The range test runs first and relies on declaration order: any category from
            // User_Define (45) to User_Define15 (60) inclusive is user-defined, so these
            // categories never reach the switch.
            if (nCate >= WCFieldCateID.User_Define && nCate <= WCFieldCateID.User_Define15)
            {
                return SHARE_GROUP.SG_USERDEFINE;
            }
            switch (nCate)
            {
                case WCFieldCateID.First_Name:
                case WCFieldCateID.Middle_Name:
                case WCFieldCateID.Last_Name:
                case WCFieldCateID.Name:
                case WCFieldCateID.Prefix:
                case WCFieldCateID.Suffix:
                case WCFieldCateID.Pronu_Name:
                case WCFieldCateID.Pronu_First_Name:
                case WCFieldCateID.Pronu_Last_Name:
                    return SHARE_GROUP.SG_NAME;
                case WCFieldCateID.Company:
                case WCFieldCateID.Pronu_Company:
                case WCFieldCateID.Position:
                case WCFieldCateID.Department:
                    return SHARE_GROUP.SG_COMPANY;
                case WCFieldCateID.Office_TEL:
                case WCFieldCateID.Home_TEL:
                case WCFieldCateID.Other_TEL:
                case WCFieldCateID.GoogleVoice:
                case WCFieldCateID.IPhone:
                case WCFieldCateID.Office_FAX:
                case WCFieldCateID.Home_FAX:
                case WCFieldCateID.Company_Main_TEL:
                case WCFieldCateID.Pager:
                case WCFieldCateID.Mobile:
                    return SHARE_GROUP.SG_PHONE;
                case WCFieldCateID.Office_Address:
                case WCFieldCateID.Home_Address:
                case WCFieldCateID.Other_Address:
                    return SHARE_GROUP.SG_ADDRESS;
                case WCFieldCateID.Office_Email:
                case WCFieldCateID.Home_Email:
                case WCFieldCateID.Other_Email:
                    return SHARE_GROUP.SG_EMAIL;
                case WCFieldCateID.Office_Web:
                case WCFieldCateID.Home_Web:
                case WCFieldCateID.Other_Web:
                case WCFieldCateID.HomePage:
                case WCFieldCateID.Blog:
                // PersonInfo is grouped with the web addresses, not with the name fields or the
                // normal fields.
                case WCFieldCateID.PersonInfo:
                    return SHARE_GROUP.SG_WEB;
                case WCFieldCateID.Msn:
                case WCFieldCateID.Skype:
                case WCFieldCateID.QQ:
                case WCFieldCateID.YahooMessage:
                case WCFieldCateID.ICQ:
                case WCFieldCateID.Google_Talk:
                case WCFieldCateID.Jabber:
                case WCFieldCateID.AIM:
                    return SHARE_GROUP.SG_IMS;
                case WCFieldCateID.Birthday:
                case WCFieldCateID.Anniversary:
                case WCFieldCateID.Other_Date:
                    return SHARE_GROUP.SG_DATE;
                case WCFieldCateID.CategoryID:
                    return SHARE_GROUP.SG_CATEGORY;
                case WCFieldCateID.Nick_Name:
                    return SHARE_GROUP.SG_NICKNAME;
                case WCFieldCateID.Pic_Name:
                case WCFieldCateID.PhotoPic_Name:
                case WCFieldCateID.AudioPic_Name:
                case WCFieldCateID.Logo_Pic_Name:
                case WCFieldCateID.CustomCode_Name:
                    return SHARE_GROUP.SG_IMAGEFILES;
                case WCFieldCateID.User_Custom_Head:
                case WCFieldCateID.User_Custom_Content:
                    return SHARE_GROUP.SG_USERCUSTOM;
                // Every category not listed lands here, for instance NULL, Note, Corpate_Number,
                // the time stamps, the charsets, the card ids and the index fields.
                default:
                    return SHARE_GROUP.SG_NORMAL;
            }
        }
    }

    //maps between the recognition and the UI languages
    public class WSKernel
    {
        //the UI charset of the same value, else the first with the same low byte, else ENGLISH
        public static WCUI_CharSet RegCharsetToUICharset(WRECOG_CharSet rCharset)
        {
            // An exact match wins: ENGLISH_AUTO (0x09) is not a UI value, but PP_CHARSET_JAPANESE
            // (0x0411) is, so it comes back as JAPANESE unchanged.
            if (Enum.IsDefined(typeof(WCUI_CharSet), (int)rCharset))
            {
                return (WCUI_CharSet)rCharset;
            }
            // Enum.GetValues returns members sorted by value, so this search finds the smallest
            // match. CHINESE_HK 0x0C04 has low byte 0x04 and yields CHINESE_TC 0x0404, and
            // PORTUGUESE_AUTO 0x16 yields PORTUGUESE_BZ 0x0416 rather than PORTUGUESE 0x0816.
            foreach (WCUI_CharSet uCharset in Enum.GetValues(typeof(WCUI_CharSet)))
            {
                if (((int)uCharset & 0xFF) == ((int)rCharset & 0xFF))
                {
                    return uCharset;
                }
            }
            // This is reached when no UI value shares the low byte, as with PP_NULL (0) and
            // SLOVENIAN (0x24).
            return WCUI_CharSet.ENGLISH;
        }

        //the recognition charset of the same value, else the one whose value is the low byte, else PP_NULL
        public static WRECOG_CharSet UICharsetToRegCharset(WCUI_CharSet uCharset)
        {
            // The exact match comes first; for example, CHINESE_SC 0x0804 returns
            // PP_CHARSET_CHINESE_PRC.
            if (Enum.IsDefined(typeof(WRECOG_CharSet), (int)uCharset))
            {
                return (WRECOG_CharSet)uCharset;
            }
            // Otherwise the low byte names an _AUTO value: FRENCH 0x040C gives
            // PP_CHARSET_FRENCH_AUTO 0x0C, which RegCharsetToUICharset maps back to FRENCH.
            if (Enum.IsDefined(typeof(WRECOG_CharSet), (int)uCharset & 0xFF))
            {
                return (WRECOG_CharSet)((int)uCharset & 0xFF);
            }
            // UI languages with no recognition counterpart end here, such as THAI 0x041E and
            // CROATIAN 0x041A.
            return WRECOG_CharSet.PP_NULL;
        }
    }
}
