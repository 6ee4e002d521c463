/*
 * Builds and serves display names for business-card fields, and wraps native routines that format
 * addresses and split phone numbers. WDisplayCard keeps four lists: the ordered category lists
 * that Init fills from global display flags, a table of localized names that callers load through
 * AddField, and user-defined labels that AddUserDefine registers. Most name lookups turn an enum
 * value into a key string, map it to an MLG_WSBCARDFIELD.strID, then search the name table
 * linearly. Init must run before AddUserDefine, because Init clears the category list.
 * KernelAddressPhone is static and passes managed strings and fixed-size StringBuilder buffers to
 * native DLL exports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WCBasicType;
using WSBUtility;

namespace MiriVio
{
    /// <summary>
    /// Pairs one localized-string ID with its display text; AddField creates these and FindName and
    /// UpdateField match on ID.
    /// </summary>
    public class WDFieldName
    {
        public MLG_WSBCARDFIELD.strID ID;
        public string strName;

    }
    /// <summary>
    /// Pairs one user-defined field ID with the label the user gave it; FieldName returns strName
    /// before falling back to a numbered default.
    /// </summary>
    public class WDUserdefineName
    {
        public WCFieldID fID;
        public string strName;
    }

    /// <summary>
    /// Holds the ordered field categories to show and the lookup tables that turn category, label,
    /// group and address-part IDs into display text. A lookup with no match returns an empty string
    /// rather than null.
    /// </summary>
    public class WDisplayCard
    {
        /// <summary>
        /// Fixed, hand-ordered category list for CSV import columns; Init rebuilds it, gated by the
        /// same display flags as m_rCateList.
        /// </summary>
        private List<WCFieldCateID> m_rCSVImportCateList = new List<WCFieldCateID>();
        /// <summary>
        /// Displayable categories in enum-value order from Init, plus one entry appended per
        /// AddUserDefine call. GetCatesByGroup, CountCate and Cate read it.
        /// </summary>
        List<WCFieldCateID> m_rCateList = new List<WCFieldCateID>();
        /// <summary>
        /// Localized name table filled by AddField; duplicates are allowed, and FindName returns
        /// the first match.
        /// </summary>
        List<WDFieldName> m_rList = new List<WDFieldName>();
        /// <summary>
        /// User-defined labels in registration order; cleared only by ClearUserDefine, not by Init.
        /// </summary>
        List<WDUserdefineName> m_rUserDefine = new List<WDUserdefineName>();
        /// <summary>
        /// Reads the shared global settings on each call, so Init reflects the flags at the moment
        /// it runs and must run again to pick up later changes.
        /// </summary>
        XGlobalStorage GetGlobalX()
        {
            return XGlobalStorage.GetGlobalX();
        }
        /// <summary>
        /// Returns a new list of the categories from m_rCateList whose share group equals sg,
        /// keeping their order. Returns an empty list if none match or Init has not run.
        /// </summary>
        public List<WCFieldCateID> GetCatesByGroup(SHARE_GROUP sg)
        {
            List<WCFieldCateID> rResult = new List<WCFieldCateID>();
            foreach (WCFieldCateID item in m_rCateList)
            {
                SHARE_GROUP sgRet = WSCard.GetShareGroupByCateID(item);
                if (sgRet == sg)
                {
                    rResult.Add(item);
                }
            }
            return rResult;
        }
        /// <summary>
        /// Rebuilds both category lists from scratch. Calling it again drops any user-defined
        /// categories added earlier, while m_rUserDefine keeps its entries.
        /// </summary>
        public void Init()
        {
            m_rCateList.Clear();
            // Enum.GetValues returns members sorted by underlying value, so m_rCateList follows
            // value order, not the order of the cases below. Enum values that no case names are
            // skipped, because the switch has no default branch.
            int nLength = Enum.GetValues(typeof(WCFieldCateID)).Length;
            for (int nIdx = 0; nIdx < nLength; nIdx++)
            {
                // Each iteration builds a fresh values array to read one element; the result is
                // the same as indexing a single array.
                WCFieldCateID cID = (WCFieldCateID)Enum.GetValues(typeof(WCFieldCateID)).GetValue(nIdx);
                switch (cID)
                {
                    case WCFieldCateID.Name:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.First_Name:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Last_Name:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Middle_Name:
                        {
                            // Inside a switch nested in the for loop, continue moves on to the
                            // next enum value, so the category is skipped instead of added.
                            if (!GetGlobalX().IsDisplayMiddleName) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Company:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Position:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Department:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Office_Address:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Home_Address:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Other_Address:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Office_TEL:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Home_TEL:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Company_Main_TEL:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Office_FAX:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Home_FAX:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Mobile:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Pager:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Office_Email:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Home_Email:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Other_Email:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Office_Web:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Home_Web:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Other_Web:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Msn:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Skype:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Pronu_First_Name:
                        {
                            // Person-name phonetic fields appear if either Japanese or Korean
                            // phonetic display is on; both flags must be off to skip them.
                            if (!GetGlobalX().IsDisplayJapanPhonetic && !GetGlobalX().IsDisplayKoreanPhonetic) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Pronu_Last_Name:
                        {
                            if (!GetGlobalX().IsDisplayJapanPhonetic && !GetGlobalX().IsDisplayKoreanPhonetic) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Pronu_Name:
                        {
                            if (!GetGlobalX().IsDisplayJapanPhonetic && !GetGlobalX().IsDisplayKoreanPhonetic) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Pronu_Company:
                        {
                            // Company phonetic depends on the Japanese flag alone, so Korean
                            // phonetic display by itself shows Pronu_Company in neither list.
                            if (!GetGlobalX().IsDisplayJapanPhonetic) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    // The User_Define cases add nothing here; those categories enter m_rCateList
                    // only through AddUserDefine, one per registered label.
                    case WCFieldCateID.User_Define:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define1:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define2:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define3:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define4:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define5:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define6:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define7:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define8:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define9:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define10:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define11:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define12:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define13:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define14:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Define15:
                        {
                            break;
                        }
                    case WCFieldCateID.User_Custom_Head:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.User_Custom_Content:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Corpate_Number:
                        {
                            // The flag name is spelled IsDislpayCorpateNum in the global settings
                            // and is used as it stands.
                            if (!GetGlobalX().IsDislpayCorpateNum) continue;
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Nick_Name:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Birthday:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Anniversary:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Note:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.GoogleVoice:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.IPhone:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.QQ:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.YahooMessage:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.ICQ:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Google_Talk:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Jabber:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.AIM:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    // Picture, charset, status, sync, index and other internal fields fall through
                    // without being added, so they never appear in the display list.
                    case WCFieldCateID.Pic_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.PhotoPic_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.AudioPic_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.CustomCode_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.Logo_Pic_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.Mdy_Time:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Crt_Time:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Recognize_charset:
                        {
                            break;
                        }
                    case WCFieldCateID.Datasrc_charset:
                        {
                            break;
                        }
                    case WCFieldCateID.Dispsrc_charset:
                        {
                            break;
                        }
                    case WCFieldCateID.Status:
                        {
                            break;
                        }
                    case WCFieldCateID.Favorite:
                        {
                            break;

                        }
                    case WCFieldCateID.PP_ACNT_ID:
                        {
                            break;
                        }
                    case WCFieldCateID.PP_ACNT_TYPE:
                        {
                            break;
                        }
                    case WCFieldCateID.PP_CARD_ID:
                        {
                            break;
                        }
                    // CategoryID is shown and also appears in the CSV import list, where it
                    // follows Position.
                    case WCFieldCateID.CategoryID:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Card_ID:
                        {
                            break;
                        }
                    case WCFieldCateID.Temp_Location:
                        {
                            break;
                        }
                    case WCFieldCateID.View_Chars:
                        {
                            break;
                        }
                    case WCFieldCateID.Deleted:
                        {
                            break;
                        }
                    case WCFieldCateID.Sync_Revision:
                        {
                            break;
                        }
                    case WCFieldCateID.Sync_UUID:
                        {
                            break;
                        }
                    case WCFieldCateID.Index_FirstName:
                        {
                            break;
                        }
                    case WCFieldCateID.Index_LastName:
                        {
                            break;
                        }
                    case WCFieldCateID.Index_Company:
                        {
                            break;
                        }
                    case WCFieldCateID.Create_Type:
                        {
                            break;
                        }
                    case WCFieldCateID.CardSideType:
                        {
                            break;
                        }
                    case WCFieldCateID.CardFrontBackID:
                        {
                            break;
                        }
                    case WCFieldCateID.LabelID:
                        {
                            break;
                        }
                    case WCFieldCateID.CardSideLength:
                        {
                            break;
                        }
                    case WCFieldCateID.Index_Full_Name:
                        {
                            break;
                        }
                    case WCFieldCateID.Index_Full_Name_Aaia:
                        {
                            break;
                        }
                    case WCFieldCateID.ExtraInfo:
                        {
                            break;
                        }
                    case WCFieldCateID.Prefix:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Suffix:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Other_TEL:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.HomePage:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Blog:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.PersonInfo:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                    case WCFieldCateID.Other_Date:
                        {
                            m_rCateList.Add(cID);
                            break;
                        }
                }
            }
            // The CSV import list uses a fixed column order that does not depend on enum values:
            // names first, then company, phones, addresses, email, web, messengers, dates and
            // notes. Its optional entries use the same flags as the display list above.
            m_rCSVImportCateList.Clear();
            m_rCSVImportCateList.Add(WCFieldCateID.First_Name);
            if (this.GetGlobalX().IsDisplayMiddleName)
            {
                m_rCSVImportCateList.Add(WCFieldCateID.Middle_Name);
            }
            m_rCSVImportCateList.Add(WCFieldCateID.Last_Name);
            // Only the first-name and last-name phonetic fields go into the import list;
            // Pronu_Name is displayable but never imported.
            if (this.GetGlobalX().IsDisplayJapanPhonetic || this.GetGlobalX().IsDisplayKoreanPhonetic)
            {
                m_rCSVImportCateList.Add(WCFieldCateID.Pronu_First_Name);
                m_rCSVImportCateList.Add(WCFieldCateID.Pronu_Last_Name);
            }
            m_rCSVImportCateList.Add(WCFieldCateID.Prefix);
            m_rCSVImportCateList.Add(WCFieldCateID.Suffix);

            m_rCSVImportCateList.Add(WCFieldCateID.Company);
            // Unlike the person-name phonetic fields, Pronu_Company needs the Japanese flag
            // specifically.
            if (this.GetGlobalX().IsDisplayJapanPhonetic)//根据日文设置来设置是否显示拼音
            {
                m_rCSVImportCateList.Add(WCFieldCateID.Pronu_Company);
            }

            m_rCSVImportCateList.Add(WCFieldCateID.Department);
            m_rCSVImportCateList.Add(WCFieldCateID.Position);
            m_rCSVImportCateList.Add(WCFieldCateID.CategoryID);

            m_rCSVImportCateList.Add(WCFieldCateID.Office_TEL);
            m_rCSVImportCateList.Add(WCFieldCateID.Home_TEL);
            m_rCSVImportCateList.Add(WCFieldCateID.Company_Main_TEL);
            m_rCSVImportCateList.Add(WCFieldCateID.Office_FAX);
            m_rCSVImportCateList.Add(WCFieldCateID.Home_FAX);
            m_rCSVImportCateList.Add(WCFieldCateID.Mobile);
            m_rCSVImportCateList.Add(WCFieldCateID.Pager);
            m_rCSVImportCateList.Add(WCFieldCateID.GoogleVoice);
            m_rCSVImportCateList.Add(WCFieldCateID.IPhone);
            m_rCSVImportCateList.Add(WCFieldCateID.Other_TEL);

            m_rCSVImportCateList.Add(WCFieldCateID.Office_Address);
            m_rCSVImportCateList.Add(WCFieldCateID.Home_Address);
            m_rCSVImportCateList.Add(WCFieldCateID.Other_Address);

            m_rCSVImportCateList.Add(WCFieldCateID.Office_Email);
            m_rCSVImportCateList.Add(WCFieldCateID.Home_Email);
            m_rCSVImportCateList.Add(WCFieldCateID.Other_Email);

            m_rCSVImportCateList.Add(WCFieldCateID.Office_Web);
            m_rCSVImportCateList.Add(WCFieldCateID.Home_Web);
            m_rCSVImportCateList.Add(WCFieldCateID.Other_Web);
            m_rCSVImportCateList.Add(WCFieldCateID.HomePage);
            m_rCSVImportCateList.Add(WCFieldCateID.Blog);
            m_rCSVImportCateList.Add(WCFieldCateID.PersonInfo);

            m_rCSVImportCateList.Add(WCFieldCateID.Msn);
            m_rCSVImportCateList.Add(WCFieldCateID.Skype);
            m_rCSVImportCateList.Add(WCFieldCateID.QQ);
            m_rCSVImportCateList.Add(WCFieldCateID.YahooMessage);
            m_rCSVImportCateList.Add(WCFieldCateID.ICQ);
            m_rCSVImportCateList.Add(WCFieldCateID.Google_Talk);
            m_rCSVImportCateList.Add(WCFieldCateID.Jabber);
            m_rCSVImportCateList.Add(WCFieldCateID.AIM);

            m_rCSVImportCateList.Add(WCFieldCateID.Anniversary);
            m_rCSVImportCateList.Add(WCFieldCateID.Other_Date);

            if (this.GetGlobalX().IsDislpayCorpateNum)
            {
                m_rCSVImportCateList.Add(WCFieldCateID.Corpate_Number);
            }
            m_rCSVImportCateList.Add(WCFieldCateID.Nick_Name);
            m_rCSVImportCateList.Add(WCFieldCateID.Birthday);
            m_rCSVImportCateList.Add(WCFieldCateID.Note);
        }
        /// <summary>
        /// Clears all user labels, then removes from m_rCateList every category whose share group
        /// is SG_USERDEFINE. Other categories keep their order.
        /// </summary>
        public void ClearUserDefine()
        {
            m_rUserDefine.Clear();
            // The loop runs backwards so RemoveAt does not shift items that are still unvisited.
            // Going forward would skip the element after each removal.
            for (int i = m_rCateList.Count - 1; i >= 0; i--)
            {
                if (WSCard.GetShareGroupByCateID(m_rCateList[i]) == SHARE_GROUP.SG_USERDEFINE)
                {
                    m_rCateList.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Registers one user-defined label and appends its category to the display list. No
        /// duplicate check is made: adding the same fID twice gives two entries, and FieldName
        /// returns the first label.
        /// </summary>
        public void AddUserDefine(WCFieldID fID, string strName)
        {
            WDUserdefineName rItem = new WDUserdefineName();
            rItem.fID = fID;
            rItem.strName = strName;

            m_rUserDefine.Add(rItem);
            // The category comes from the field ID, so two fields that share a category add that
            // category twice to m_rCateList.
            m_rCateList.Add(WSField.GetCateID(fID));
        }
        #region 匯出名字
        /// <summary>
        /// Looks up the localized name for an address-search kernel value through its enum name.
        /// Any exception is logged and yields an empty string.
        /// </summary>
        public string AddressSearchKernelName(XGlobalStorage.AddressSearchKernel ask)
        {
            try
            {
                // The enum member name is the lookup key, so renaming a member breaks the match
                // with the localized-string IDs unless GetIDByString is updated too.
                string strKey = ask.ToString();
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "LabelName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Localized name for a label, keyed by the label's enum member name.
        /// </summary>
        public string LabelName(WCLabelID lID)
        {
            try
            {
                string strKey = lID.ToString();
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "LabelName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Short form of a label name: the key is the member name prefixed with SIMP_, so a member
        /// named X is looked up as SIMP_X.
        /// </summary>
        public string SimpLabelName(WCLabelID lID)
        {
            try
            {
                string strKey = lID.ToString();
                strKey = "SIMP_" + strKey;
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "SimpLabelName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Extended short form: a member named X is looked up as SIMP_EXTEND_X. Failures log and
        /// return an empty string.
        /// </summary>
        public string SimpExtendLabelName(WCLabelID lID)
        {
            try
            {
                string strKey = lID.ToString();
                strKey = "SIMP_EXTEND_" + strKey;
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "SimpExtendLabelName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Localized name for a special category, keyed by its member name.
        /// </summary>
        public string SpecCateName(WCSpecCate nCate)
        {
            try
            {
                string strKey = nCate.ToString();
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "SpecCateName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Number of members in MLG_WSBCARDFIELD.strID, used with GetFieldAt to walk every
        /// localized-string ID when loading names.
        /// </summary>
        public Int32 FieldCount
        {
            get
            {
                return Enum.GetValues(typeof(MLG_WSBCARDFIELD.strID)).Length;
            }
        }
        /// <summary>
        /// Returns the strID at position nIdx in value-sorted order. An index outside 0 to
        /// FieldCount-1 throws IndexOutOfRangeException from Array.GetValue.
        /// </summary>
        public MLG_WSBCARDFIELD.strID GetFieldAt(int nIdx)
        {
            return (MLG_WSBCARDFIELD.strID)Enum.GetValues(typeof(MLG_WSBCARDFIELD.strID)).GetValue(nIdx);
        }
        /// <summary>
        /// Appends a name without checking for an existing ID; use UpdateField to change a name
        /// that is already loaded.
        /// </summary>
        public void AddField(MLG_WSBCARDFIELD.strID ID, string strName)
        {
            WDFieldName rItem = new WDFieldName();
            rItem.ID = ID;
            rItem.strName = strName;

            m_rList.Add(rItem);
        }
        /// <summary>
        /// Renames every entry with a matching ID. If none exists, nothing is added and the call
        /// does nothing.
        /// </summary>
        public void UpdateField(MLG_WSBCARDFIELD.strID ID, string strName)
        {
            try
            {
                // Only the strName of existing items is assigned, so the list is not modified
                // during the foreach.
                foreach (WDFieldName rItem in m_rList)
                {
                    if (ID == rItem.ID)
                    {
                        rItem.strName = strName;
                    }
                }
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "UpdateField" + ex.Message);
            }
        }

        /// <summary>
        /// Count of displayable categories, including user-defined ones; valid indexes for Cate run
        /// from 0 to CountCate-1.
        /// </summary>
        public int CountCate
        {
            get
            {
                return m_rCateList.Count;
            }
        }
        /// <summary>
        /// Count of CSV import columns; valid indexes for CSVImportCate run from 0 to
        /// CountCSVImportCate-1.
        /// </summary>
        public int CountCSVImportCate
        {
            get
            {
                return m_rCSVImportCateList.Count;
            }
        }

        /// <summary>
        /// Returns the import category at nIdx; an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public WCFieldCateID CSVImportCate(int nIdx)
        {
            return m_rCSVImportCateList[nIdx];
        }
        /// <summary>
        /// Returns the display category at nIdx; an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public WCFieldCateID Cate(int nIdx)
        {
            return m_rCateList[nIdx];
        }
        /// <summary>
        /// Linear search shared by every name lookup. Returns the first matching name, or an empty
        /// string if the ID is missing or AddField has not loaded it yet.
        /// </summary>
        private string FindName(MLG_WSBCARDFIELD.strID id)
        {
            foreach (WDFieldName item in m_rList)
            {
                if (item.ID == id)
                {
                    return item.strName;
                }
            }
            return "";
        }
        /// <summary>
        /// Maps one address part to its localized-string ID and looks up its name; an AddrID
        /// without a case gets an empty string.
        /// </summary>
        public string AddrName(AddrID addID)
        {
            try
            {
                // Zero serves as the no-match marker checked below, so no address part may map to
                // the strID whose value is 0.
                MLG_WSBCARDFIELD.strID strID = (MLG_WSBCARDFIELD.strID)0;
                switch (addID)
                {
                    case AddrID.ADDR_CITY:
                        {
                            strID = MLG_WSBCARDFIELD.strID.City;
                            break;
                        }
                    case AddrID.ADDR_COUNTRY:
                        {
                            strID = MLG_WSBCARDFIELD.strID.Country;
                            break;
                        }
                    case AddrID.ADDR_STATE:
                        {
                            strID = MLG_WSBCARDFIELD.strID.State;
                            break;
                        }
                    case AddrID.ADDR_ZIP:
                        {
                            strID = MLG_WSBCARDFIELD.strID.Zip;
                            break;
                        }
                    case AddrID.ADDR_STREET:
                        {
                            strID = MLG_WSBCARDFIELD.strID.Street;
                            break;
                        }
                    case AddrID.ADDR_DISTRICT:
                        {
                            strID = MLG_WSBCARDFIELD.strID.DISTRICT;
                            break;
                        }
                }
                // Reached with 0 only when addID matched none of the six cases.
                if (strID != (MLG_WSBCARDFIELD.strID)0)
                {
                    return this.FindName(strID);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "UpdateField" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Localized name for a field category, keyed by its member name. A resolved ID of zero or
        /// below yields an empty string without searching.
        /// </summary>
        public string CateName(WCFieldCateID CFID)
        {
            try
            {
                string strKey = CFID.ToString();
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                // The comparison is on the underlying value, so a resolved ID of 0 is treated as
                // not found.
                if (strID > 0)
                {
                    return this.FindName(strID);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                WSLog.WriteLog(XGlobalStorage.GetGlobalX().EnvirObj, "WSysCard", LOG_LEVEL.LOG_ERROR, "CateName" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// 用返回字段的名称 比如 空白1
        /// </summary>
        public string FieldName(WCFieldID fid, bool bUserDefined = true)
        {
            // User_Define through User_Define15 are checked as a range, so the enum must keep
            // those members in order with no other categories between them.
            WCFieldCateID nID = WSField.GetCateID(fid);
            // User-defined branch: a registered label wins, otherwise a numbered form of the
            // generic User_Define name is built.
            if (nID >= WCFieldCateID.User_Define && nID <= WCFieldCateID.User_Define15)
            {
                // Passing false skips the custom labels and always produces the generic numbered
                // name.
                if (bUserDefined)
                {
                    foreach (WDUserdefineName item in m_rUserDefine)
                    {
                        if (item.fID == fid)
                        {
                            return item.strName;
                        }
                    }
                }
                // The base text is always the generic User_Define name; the number comes from the
                // category's offset from User_Define, not from its own name.
                string strName = CateName(WCFieldCateID.User_Define);
                // Assuming consecutive values, User_Define gives nSeq 0 and no suffix, while
                // User_Define3 gives nSeq 3 and the suffix 4.
                int nSeq = (int)(WSField.GetCateID(fid)) - (int)(WCFieldCateID.User_Define);
                if (strName != null && strName.Length > 0)
                {
                    // Asian settings append the number directly, as in name4; other settings add a
                    // space, as in name 4.
                    if (this.GetGlobalX().IsAsia)
                    {
                        if (nSeq > 0)
                        {
                            return strName + (nSeq + 1).ToString();
                        }
                        else
                        {
                            return strName;
                        }
                    }
                    else
                    {
                        if (nSeq > 0)
                        {
                            return strName + " " + (nSeq + 1).ToString();
                        }
                        else
                        {
                            return strName;
                        }
                    }

                }
                else
                {
                    return "";
                }
            }
            else
            {
                // Ordinary fields take their number from the field's sequence within its category:
                // sequence 0 shows the bare name, and sequence 2 shows name3 or name 3.
                int nSeq = WSField.GetFieldSeq(fid);
                string strName = CateName(nID);
                if (strName != null && strName.Length > 0)
                {
                    if (this.GetGlobalX().IsAsia)
                    {
                        // Same suffix rule as the user-defined branch: numbering starts at 2 for
                        // the second field of a category.
                        if (nSeq > 0)
                        {
                            return strName + (nSeq + 1).ToString();
                        }
                        else
                        {
                            return strName;
                        }
                    }
                    else
                    {
                        if (nSeq > 0)
                        {
                            return strName + " " + (nSeq + 1).ToString();
                        }
                        else
                        {
                            return strName;
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Number of SHARE_GROUP members.
        /// </summary>
        public int GroupCount
        {
            get
            {
                return Enum.GetValues(typeof(SHARE_GROUP)).Length;
            }
        }
        /// <summary>
        /// Localized name for a share group, keyed by its member name.
        /// </summary>
        public string GroupName(SHARE_GROUP sg)
        {
            try
            {
                string strKey = sg.ToString();
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch
            {
                // Unlike the other lookups, this one returns an empty string without writing a log
                // entry.
                return "";
            }
        }
        /// <summary>
        /// Builds the key as PIM_, then the upper-cased member name, then _FULLNAME; a member named
        /// Abc becomes PIM_ABC_FULLNAME. Failures return an empty string without a log entry.
        /// </summary>
        public string PIMFullName(APPID appid)
        {
            string strKey = appid.ToString();
            strKey = strKey.ToUpperInvariant();
            // ToUpperInvariant makes the key independent of the member's casing and of the current
            // culture.
            strKey = "PIM_" + strKey + "_FULLNAME";
            try
            {
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Same key scheme as PIMFullName with the suffix _SHORTNAME, so member Abc becomes
        /// PIM_ABC_SHORTNAME.
        /// </summary>
        public string PIMShortName(APPID appid)
        {
            string strKey = appid.ToString();
            strKey = strKey.ToUpperInvariant();
            strKey = "PIM_" + strKey + "_SHORTNAME";
            try
            {
                MLG_WSBCARDFIELD.strID strID = MLG_WSBCARDFIELD.GetIDByString(strKey);
                return this.FindName(strID);
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
    /// <summary>
    /// Static bridge to native address-formatting and phone-splitting exports. Each wrapper passes
    /// managed strings in and reads results back from 1024-capacity StringBuilder buffers.
    /// </summary>
    public class KernelAddressPhone
    {
        /// <summary>
        /// Numeric values are sent to the native phone routine as a byte, so they must fit in 0 to
        /// 255 and match the numbering the native side expects. Value 0 is not a member and is sent
        /// when no country maps.
        /// </summary>
        public enum CALLPHONE_COUNTRYID
        {
            TW = 1,
            US = 2,
            CN = 3,
            HK = 4,
            CA = 5,
            UK = 6,
            IND = 7,
            SG = 8,
            MY = 9,
            INA = 10,
            JP = 11,
            KR = 12,
            AU = 13,
            DE = 14,
            FR = 15,
            IT = 16,
            ES = 17,
            PT = 18,
            NL = 19,
            BR = 20,
            AT = 21,
            BE = 22,
            CH = 23,
            NO = 24,
            HU = 25,
            PL = 26,
            SE = 27,
            DK = 28,
            FI = 29,
            TR = 30,
            RU = 31,
            GR = 32,
            MX = 33,
            CZ = 34,
            SK = 35,
            NZ = 36,
            PH = 37,
            TH = 38,
            VN = 39,
            BG = 40,
            CY = 41,
            SI = 42,
            RO = 43,
            HR = 44,
            IE = 45,
            LI = 46,
            LU = 47,
            BY = 48,
            UA = 49,
            EE = 50,
            KZ = 51,
            LV = 52,
            LT = 53

        }
        /// <summary>
        /// The address imports use the Cdecl calling convention and Unicode strings. StringBuilder
        /// arguments are output buffers that the native code writes into, up to their capacity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("\\object\\worldcard_address.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int AddressFormatID(string wStreet,
            string wCity,
            string wProvince,
            string wPostalCode,
            StringBuilder wCountry,
            int FormatID,
            string szcountryCode,
            int BCRLang,
            UInt16 SysLang
        );
        /// <summary>
        /// Writes the assembled address text into strAddress according to FormatID.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("\\object\\worldcard_address.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int FullAddress(string wStreet,
            string wCity,
            string wProvince,
            string wPostalCode,
            string wCountry, int FormatID, StringBuilder strAddress);
        /// <summary>
        /// Writes an address string built from the five parts into strAddress; no format ID is
        /// passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("\\object\\worldcard_address.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GoogleMapAddress(string wStreet,
            string wCity,
            string wProvince,
            string wPostalCode,
            string wCountry,
            StringBuilder strAddress);
        [System.Runtime.InteropServices.DllImport("\\object\\cut_phone_number_dll.dll", EntryPoint = "_CutExtension_Plus@12", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void CutExtension(
            string strSrc,
            StringBuilder strOut,
            StringBuilder strExt);
        /// <summary>
        /// The bool is marshaled by default as a 4-byte Win32 BOOL, which together with two
        /// pointers and a padded byte makes up the 16 bytes in the entry-point name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("\\object\\cut_phone_number_dll.dll", EntryPoint = "_CutPhoneNumber_Plus@16", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void CutPhoneNumber_Plus(StringBuilder strInput, StringBuilder strOut, byte byCountry, bool bCountryCode);
        #region 外部接口
        /// <summary>
        /// Formats a phone number with the country's call code through the native routine. Returns
        /// null for null or empty input, and otherwise returns the text the native code wrote.
        /// </summary>
        public static string GetPhoneNumOverSea(string strPhone, MLG_COUNTRYCODE.strID countryID)
        {
            if (string.IsNullOrEmpty(strPhone))
            {
                return null;
            }
            // The input is copied into a 1024-capacity buffer because the native signature takes
            // it as a writable StringBuilder.
            StringBuilder strPhoneBuilder = new StringBuilder(strPhone, 1024);
            StringBuilder strOutBuilder = new StringBuilder("", 1024);
            // An unmapped country becomes byte 0. True asks the native routine to apply the
            // country code.
            CutPhoneNumber_Plus(strPhoneBuilder, strOutBuilder, (byte)(CountryCodeToCallPhoneCountryID(countryID) ?? 0), true);
            string strOut = strOutBuilder.ToString();
            return strOut;
        }
        /// <summary>
        /// Number of supported call countries; it equals the length of the array from
        /// GetCallPhoneCountryID.
        /// </summary>
        public static int GetCallPhoneCountryIDCount()
        {
            int nCount = Enum.GetValues(typeof(KernelAddressPhone.CALLPHONE_COUNTRYID)).Length;
            return nCount;
        }
        /// <summary>
        /// Returns member names in value order. Because the values run 1 to 53 without gaps, index
        /// i holds the country with value i+1; for example, index 0 is TW and index 10 is JP.
        /// </summary>
        public static string[] GetCallPhoneCountryID()
        {
            int nCount = Enum.GetValues(typeof(KernelAddressPhone.CALLPHONE_COUNTRYID)).Length;
            string[] TXTCountry = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                KernelAddressPhone.CALLPHONE_COUNTRYID cID = (KernelAddressPhone.CALLPHONE_COUNTRYID)Enum.GetValues(typeof(KernelAddressPhone.CALLPHONE_COUNTRYID)).GetValue(i);
                TXTCountry[i] = cID.ToString();
            }
            return TXTCountry;
        }
        /// <summary>
        /// Maps a country-code ID to a call country by member name. Returns null when the key is
        /// null or names no member.
        /// </summary>
        public static CALLPHONE_COUNTRYID? CountryCodeToCallPhoneCountryID(MLG_COUNTRYCODE.strID sID)
        {
            string strKey = XCountryCode.GetKeyByID(sID);
            // Enum.Parse is case-sensitive, so upper-casing lets a key such as jp match the member
            // JP, whose value is 11.
            strKey = strKey?.ToUpperInvariant();
            try
            {
                // A null key makes Enum.Parse throw ArgumentNullException, which the catch below
                // turns into null.
                CALLPHONE_COUNTRYID cID = (CALLPHONE_COUNTRYID)Enum.Parse(typeof(CALLPHONE_COUNTRYID), strKey);
                return cID;
            }
            catch (Exception)
            {
                // Callers treat null as no country; GetPhoneNumOverSea sends 0 in that case.
                return null;
            }
        }
        /// <summary>
        /// Splits a phone string into the number and its extension through the native routine. Both
        /// outputs are always assigned, and they are empty strings if the native code writes
        /// nothing.
        /// </summary>
        public static void GetPhoneNumberExt(string strPhone, out string strPhonePure, out string strExt)
        {
            StringBuilder strPhoneBuilder = new StringBuilder("", 1024);
            StringBuilder strExtBuilder = new StringBuilder("", 1024);
            CutExtension(strPhone, strPhoneBuilder, strExtBuilder);
            strPhonePure = strPhoneBuilder.ToString();
            strExt = strExtBuilder.ToString();
        }
        /// <summary>
        /// Asks the native routine which address format fits the given parts and country, and
        /// returns the result as an ADDR_FMT.
        /// </summary>
        public static ADDR_FMT GetAddressFormatID(string strStreet,
            string strCity,
            string strState,
            string strZipCode,
            string strCountry,
            ADDR_FMT FmtID,
            MLG_COUNTRYCODE.strID strCountryCode,
            WSCard.KernelLangID BCRID,
            WCSystem_CharSet csSystem
            )
        {
            // The country ID is turned into its key string for the native szcountryCode parameter.
            string strCountryKey = XCountryCode.GetKeyByID(strCountryCode);
            StringBuilder strCountryBuilder = null;
            // With no country given, the buffer starts empty; otherwise it starts with the
            // caller's text. Either way it has room for 1024 characters because the native side
            // may write into it.
            if (string.IsNullOrEmpty(strCountry))
            {
                strCountryBuilder = new StringBuilder("", 1024);
            }
            else
            {
                strCountryBuilder = new StringBuilder(strCountry, 1024);
            }
            // Starting value used if the native call throws, for example when the DLL cannot be
            // loaded. In that case ADDR_FMT value 1 is returned.
            int rRes = 1;
            try
            {
                // FormatID is passed as -1, and BCRID and csSystem are passed as their numeric
                // values, with the charset narrowed to 16 bits.
                rRes = AddressFormatID(strStreet, strCity, strState, strZipCode, strCountryBuilder, -1, strCountryKey, (int)BCRID, (UInt16)csSystem);
                if (string.IsNullOrEmpty(strCountry))
                {
                    strCountry = strCountryBuilder.ToString();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // Casting an int to an enum keeps the number even when no ADDR_FMT member has that
                // value.
                ADDR_FMT rResult = (ADDR_FMT)rRes;
                return rResult;
            }
            catch (Exception)
            {
                return ADDR_FMT.AF_NONE;
            }

        }
        /// <summary>
        /// Converts an OS language number to WCSystem_CharSet by value; the result may be a value
        /// that no member names.
        /// </summary>
        public static WCSystem_CharSet GetSystemLangIDByOSLangID(int nOSLang)
        {
            WCSystem_CharSet retCharSet = WCSystem_CharSet.ENGLISH;
            try
            {
                // The number is narrowed to 16 bits first to match the enum's use as a UInt16
                // elsewhere in this class.
                WCSystem_CharSet rRes = (WCSystem_CharSet)(UInt16)nOSLang;
                return rRes;

            }
            catch (Exception)
            {
                return retCharSet;
            }
        }
        /// <summary>
        /// Assembles one address string from its parts in the given format through the native
        /// routine. Output is limited to the 1024-character buffer.
        /// </summary>
        public static string GetFullAddress(
            string strStreet, //街道 国家地区级信息
            string strCity, //城市级信息
           string strState, //州/省
            string strZipCode,//邮编
            string strCountry, //国别
            ADDR_FMT FmtID)
        {
            // Starts empty; the native call fills it, and its text becomes the result.
            StringBuilder strAddress = new StringBuilder("", 1024);
            FullAddress(strStreet, strCity, strState, strZipCode, strCountry, (int)FmtID, strAddress);
            return strAddress.ToString();
        }
        /// <summary>
        /// Builds an address string for map lookup from the five parts. FmtID is accepted but not
        /// passed to the native routine.
        /// </summary>
        public static string GetGoogleMapAddress(string strStreet,
            string strCity,
            string strState,
            string strZipCode,
            string strCountry,
            ADDR_FMT FmtID)
        {
            StringBuilder strAddress = new StringBuilder("", 1024);
            GoogleMapAddress(strStreet, strCity, strState, strZipCode, strCountry, strAddress);
            return strAddress.ToString();
        }
        #endregion
    }
}
