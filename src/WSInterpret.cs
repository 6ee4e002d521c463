/*
 * Holds a contact's personal name and a postal address, and sorts fields by sequence. WSNameGroup
 * reads and writes name parts and their phonetic readings as WSField entries of its base group. It
 * builds display names in an order taken from the global settings in XGlobalStorage, and that
 * order depends on whether the text looks Asian. WXAddressObject keeps street, city, state, zip, a
 * country code and its localized name, and an address format. Its recognition charset, country
 * code and format are kept consistent by calls into the global country table and
 * KernelAddressPhone. It also encodes itself to and from newline-separated strings for storage and
 * sync, and builds map lookup URLs.
 */
using System;
using System.Collections.Generic;
using WSBUtility;
using System.Text;
using System.Threading;

namespace MiriVio
{
    // apply WSName and WSField make adapter between WSField and more concise class (Address, Phone, Web,Name)
    [Serializable]
    public class WSNameGroup : WSGroup, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Only the field list is written, under the same key the deserializing constructor reads
        /// back, so any other state of the group is not carried through serialization.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext sc)
        {
            // The key string must match the one passed to info.GetValue in the deserializing
            // constructor, or the list cannot be read back.
            info.AddValue("WSNameGroup.m_rField", this.m_rField);
        }

        // The special constructor is used to deserialize values.
        public WSNameGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Reset the property value using the GetValue method.
            this.m_rField = (List<WSField>)info.GetValue("WSNameGroup.m_rField", typeof(List<WSField>));
        }
        public WSNameGroup()
            : base()
        {
        }
        /// <summary>
        /// Two groups are equal when the five name parts (first, middle, last, prefix, suffix)
        /// compare equal through the indexer. Phonetic fields and any other fields are ignored, and
        /// a null or non-WSNameGroup argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            WSNameGroup objp = obj as WSNameGroup;
            if (objp == null)
            {
                return false;
            }

            if (this[WCFieldCateID.First_Name] == objp[WCFieldCateID.First_Name]
                && this[WCFieldCateID.Middle_Name] == objp[WCFieldCateID.Middle_Name]
                && this[WCFieldCateID.Last_Name] == objp[WCFieldCateID.Last_Name]
                && this[WCFieldCateID.Prefix] == objp[WCFieldCateID.Prefix]
                && this[WCFieldCateID.Suffix] == objp[WCFieldCateID.Suffix])
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gives "label: full name", where the label is looked up from the sequence number of the
        /// first stored field. With no fields at all the result is "".
        /// </summary>
        public override string ToText()
        {
            string strText = "";
            if (this.m_rField.Count > 0)
            {
                // The first field's sequence picks which Name field's label is shown, so with
                // several name groups each one keeps its own label.
                int nSeq = this.m_rField[0].GetSeq();
                strText += XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WSField.GetFieldID(WCFieldCateID.Name, nSeq), true);
                strText += ": " + Name;
            }
            return strText;
        }
        public string FirstName
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.First_Name);
            }
            set
            {
                this.SetFieldString(WCFieldCateID.First_Name, value);
            }

        }
        public string LastName
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Last_Name);
            }
            set
            {
                this.SetFieldString(WCFieldCateID.Last_Name, value);
            }
        }
        public string MiddleName
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Middle_Name);
            }
            set
            {
                this.SetFieldString(WCFieldCateID.Middle_Name, value);
            }
        }
        /// <summary>
        /// Builds the full name in the order given by na. Asian names are joined with no
        /// separators. Other names put a single space only before a non-empty middle or last (or
        /// first) part, so First "Ann", Middle "", Last "Lee" gives "Ann Lee" for NA_FL and "Lee
        /// Ann" for NA_LF. Any other na value returns "".
        /// </summary>
        public string GetFullName(bool bAsia, XGlobalStorage.NAME_ARRAY na)
        {
            if (bAsia)
            {
                switch(na)
                {
                    case XGlobalStorage.NAME_ARRAY.NA_FL :
                        return this.FirstName + this.MiddleName + this.LastName;
                    case XGlobalStorage.NAME_ARRAY.NA_LF :
                        return this.LastName + this.FirstName + this.MiddleName;
                }
            }
            else
            {
                switch (na)
                {
                    case XGlobalStorage.NAME_ARRAY.NA_FL:
                        // The leading part is not checked, so an empty first name with last name
                        // "Lee" gives " Lee".
                        string strName = this.FirstName;
                        if (!String.IsNullOrEmpty(this.MiddleName))
                        {
                            strName = strName + " " + this.MiddleName;
                        }
                        if (!String.IsNullOrEmpty(this.LastName))
                        {
                            strName = strName + " " + this.LastName;
                        }
                        return strName;

                    case XGlobalStorage.NAME_ARRAY.NA_LF:
                        String strLastName = this.LastName;
                        if (!String.IsNullOrEmpty(this.MiddleName))
                        {
                            strLastName = strLastName + " " + this.MiddleName;
                        }
                        if (!String.IsNullOrEmpty(this.FirstName))
                        {
                            strLastName = strLastName + " " + this.FirstName;
                        }
                        return strLastName;
                }
            }
            return "";
        }
        /// <summary>
        /// Same composition as the overload above, but the order comes from the global settings:
        /// AsiaFullNameArray when bAsia is true, unAsiaFullNameArray otherwise.
        /// </summary>
        public string GetFullName(bool bAsia)
        {
            if (bAsia)
            {
                XGlobalStorage.NAME_ARRAY n = XGlobalStorage.GetGlobalX().AsiaFullNameArray;
                switch (n)
                {
                    case XGlobalStorage.NAME_ARRAY.NA_FL:
                        return this.FirstName + this.MiddleName + this.LastName;
                    case XGlobalStorage.NAME_ARRAY.NA_LF:
                        return this.LastName + this.FirstName + this.MiddleName;
                }
            }
            else
            {
                switch (XGlobalStorage.GetGlobalX().unAsiaFullNameArray)
                {
                    case XGlobalStorage.NAME_ARRAY.NA_FL:
                        string strName = this.FirstName;
                        if (!String.IsNullOrEmpty(this.MiddleName))
                        {
                            strName = strName + " " + this.MiddleName;
                        }
                        if (!String.IsNullOrEmpty(this.LastName))
                        {
                            strName = strName + " " + this.LastName;
                        }
                        return strName;

                    case XGlobalStorage.NAME_ARRAY.NA_LF:
                        String strLastName = this.LastName;
                        if (!String.IsNullOrEmpty(this.MiddleName))
                        {
                            strLastName = strLastName + " " + this.MiddleName;
                        }
                        if (!String.IsNullOrEmpty(this.FirstName))
                        {
                            strLastName = strLastName + " " + this.FirstName;
                        }
                        return strLastName;
                }
            }
            return "";
        }
        /// <summary>
        /// Checks first, last, then middle name and stops at the first one WSUtility.IsBelongAsia
        /// accepts. A single Asian part makes the whole name use the Asian ordering in Name.
        /// </summary>
        public bool IsNameBelongAsia()
        {
            bool bAsia = WSUtility.IsBelongAsia(FirstName);
            if (!bAsia)
            {
                bAsia = WSUtility.IsBelongAsia(LastName);
            }
            if (!bAsia)
            {
                bAsia = WSUtility.IsBelongAsia(MiddleName);
            }
            return bAsia;
        }
        /// <summary>
        /// Read-only and recomputed on each get, so it follows changes to the name parts and to the
        /// global ordering settings.
        /// </summary>
        public string Name
        {
            get
            {
                return GetFullName(IsNameBelongAsia());
            }
        }
        public string FirstNamePhonetic
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Pronu_First_Name);
            }
            set
            {
                this.SetFirstNamePhonetic(value);
            }
        }

        /// <summary>
        /// An empty or null reading just clears the field. Otherwise a new phonetic field takes the
        /// first-name field's side, rectangle and sequence, which ties it to the same place on the
        /// card. With no first-name field it uses sequence 0 and side CS_NOLINK.
        /// </summary>
        public void SetFirstNamePhonetic(string strPhonetic)
        {
            if (String.IsNullOrEmpty(strPhonetic)) // empty string add afrer bug 10090
            {
                this.SetFieldString(WCFieldCateID.Pronu_First_Name, "");
                return;
            }
            // This lookup must come first because the new field copies its side and sequence from
            // it.
            WSField fFirstName = this.GetField(WCFieldCateID.First_Name);
            if (fFirstName != null)
            {
                WSBinField wx = new WSBinField();
                wx.Side = fFirstName.Side;
                // The rectangle is copied only when the first-name field has bin info. Otherwise
                // the new WSBinField keeps its default rectangle.
                if (fFirstName.GetBinInfo() != null)
                {
                    wx.Rectangle = fFirstName.GetBinInfo().Rectangle;
                }
                WSField fnf = new WSField(WCFieldCateID.Pronu_First_Name, fFirstName.GetSeq(), strPhonetic);
                fnf.SetBinData(wx);
                // The field is passed by ref, matching SetField's signature.
                this.SetField(WCFieldCateID.Pronu_First_Name, ref fnf);
            }
            else
            {
                WSBinField wx = new WSBinField();
                wx.Side = CARDSIDE.CS_NOLINK;
                WSField fnf = new WSField(WCFieldCateID.Pronu_First_Name, 0, strPhonetic);
                fnf.SetBinData(wx);
                this.SetField(WCFieldCateID.Pronu_First_Name, ref fnf);
            }
        }

        /// <summary>
        /// Mirror of SetFirstNamePhonetic for the last name. The new phonetic field is anchored to
        /// the last-name field's side, rectangle and sequence, or to sequence 0 and CS_NOLINK when
        /// there is no last name.
        /// </summary>
        public void SetLastNamePhonetic(string strPhonetic)
        {
            if (String.IsNullOrEmpty(strPhonetic)) // empty string add afrer bug 10090
            {
                this.SetFieldString(WCFieldCateID.Pronu_Last_Name, "");
                return;
            }
            WSField fLastName = this.GetField(WCFieldCateID.Last_Name);

            if (fLastName != null)
            {
                WSBinField wx = new WSBinField();
                wx.Side = fLastName.Side;
                if (fLastName.GetBinInfo() != null)
                {
                    wx.Rectangle = fLastName.GetBinInfo().Rectangle;
                }
                WSField fnl = new WSField(WCFieldCateID.Pronu_Last_Name, fLastName.GetSeq(), strPhonetic);
                fnl.SetBinData(wx);
                this.SetField(WCFieldCateID.Pronu_Last_Name, ref fnl);
            }
            else
            {
                WSBinField wx = new WSBinField();
                wx.Side = CARDSIDE.CS_NOLINK;
                WSField fnl = new WSField(WCFieldCateID.Pronu_Last_Name, 0, strPhonetic);
                fnl.SetBinData(wx);
                this.SetField(WCFieldCateID.Pronu_Last_Name, ref fnl);
            }
        }
        public string LastNamePhonetic
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Pronu_Last_Name);
            }
            set
            {
                this.SetLastNamePhonetic(value);
            }
        }
        /// <summary>
        /// Combines only the first and last phonetic readings; the middle name has no phonetic part
        /// here. The Asian test looks at the first reading, then the last. The order comes from the
        /// same global settings as GetFullName(bool). Non-Asian parts are joined with a space only
        /// when the second part is non-empty, and any other order value gives "".
        /// </summary>
        public string NamePhonetic
        {
            get
            {
                bool bAsia = WSUtility.IsBelongAsia(FirstNamePhonetic);
                if (!bAsia)
                {
                    bAsia = WSUtility.IsBelongAsia(LastNamePhonetic);
                }
                if (bAsia)
                {
                    XGlobalStorage.NAME_ARRAY n = XGlobalStorage.GetGlobalX().AsiaFullNameArray;
                    switch (n)
                    {
                        case XGlobalStorage.NAME_ARRAY.NA_FL:
                            return FirstNamePhonetic + LastNamePhonetic;
                        case XGlobalStorage.NAME_ARRAY.NA_LF:
                            return LastNamePhonetic + FirstNamePhonetic;
                    }
                }
                else
                {
                    switch (XGlobalStorage.GetGlobalX().unAsiaFullNameArray)
                    {
                        case XGlobalStorage.NAME_ARRAY.NA_FL:
                            string strName = FirstNamePhonetic;

                            if (!String.IsNullOrEmpty(LastNamePhonetic))
                            {
                                strName = strName + " " + LastNamePhonetic;
                            }
                            return strName;

                        case XGlobalStorage.NAME_ARRAY.NA_LF:
                            String strLastName = LastNamePhonetic;
                            if (!String.IsNullOrEmpty(FirstNamePhonetic))
                            {
                                strLastName = strLastName + " " + FirstNamePhonetic;
                            }
                            return strLastName;
                    }
                }
                return "";
            }
        }
        public string Prefix
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Prefix);
            }
            set
            {
                this.SetFieldString(WCFieldCateID.Prefix, value);
            }
        }
        public string Suffix
        {
            get
            {
                return this.GetFieldString(WCFieldCateID.Suffix);
            }
            set
            {
                this.SetFieldString(WCFieldCateID.Suffix, value);
            }
        }
    }	// class WSNameGroup

    /// <summary>
    /// Address value object. The localized country name in strCountry is derived from
    /// strCountryCode in the current recognition charset, and Fmt decides the layout of every
    /// formatted output.
    /// </summary>
    public class WXAddressObject
    {
        /// <summary>
        /// Starts as PP_NULL. SetCountryString treats that as "unknown" and replaces it with the
        /// charset of the product UI language.
        /// </summary>
        public WRECOG_CharSet m_RegCharset = WRECOG_CharSet.PP_NULL;
        public string strCountry;
        public string strCountryCode;
        public virtual string Street
        {
            get;
            set;
        }

        public virtual string city
        {
            get;
            set;
        }

        public virtual string state
        {
            get;
            set;
        }

        public virtual string zip
        {
            get;
            set;
        }

        /// <summary>
        /// The setter first tries to resolve the text to a known country. Only when that fails is
        /// the raw text stored, and in that case strCountryCode is left unchanged.
        /// </summary>
        public virtual string country
        {
            get
            {
                return strCountry;
            }
            set
            {
                if (SetCountryString(value) == false)
                {
                    strCountry = value;
                }
            }
        }
        public virtual ADDR_FMT Fmt
        {
            get;
            set;
        }
        /// <summary>
        /// Trims the street for a map search. Text after the last space is dropped (the trailing
        /// space is kept). The street is then cut just after the last of the two number-marker
        /// characters. Finally a digit range around the last hyphen is kept and anything after it
        /// dropped. A null street is returned as null, and "" as "".
        /// </summary>
        public string GetGoogleStreet()
        {
                       
            string strGoogleStreet = this.Street;
            // Null and empty streets skip all trimming because the index searches below assume a
            // non-empty string.
            if ((this.Street != null )&& (this.Street.Length > 0)) // bug 11297
            {
                //unit numbers
                int i = this.Street.LastIndexOf(" ");   // bug 11296
               
                // The space must be neither the first nor the last character. For example "Main
                // Road 5B" becomes "Main Road ", while "Main " is left unchanged.
                if (i > 0 && i < this.Street.Length - 1)
                {
                    strGoogleStreet = this.Street.Substring(0, i + 1);
                }
                //bui 號 & 号
                char cjHao = '号';
                // The first marker character is searched first, and the second only when the first
                // does not occur.
                i = strGoogleStreet.LastIndexOf('號');
                if (i < 0)
                {
                    i = strGoogleStreet.LastIndexOf(cjHao);
                }
                // Cutting at i + 1 keeps the marker itself. A marker at index 0 or at the very end
                // leaves the string as it is.
                if (i > 0 && i < strGoogleStreet.Length - 1)
                {
                    strGoogleStreet = strGoogleStreet.Substring(0, i + 1);
                }
                //Hyphens
                i = strGoogleStreet.LastIndexOf("-");
                // The hyphen needs at least one digit right before and right after it. For example
                // "Lane 5-12abc" scans back to "5" and forward to "12", giving "Lane 5-12".
                if (i > 0 && i < strGoogleStreet.Length - 1)
                {
                    int iStart = -1, iEnd = -1;
                    for (int j = i - 1; j >= 0; j--)
                    {
                        char c = strGoogleStreet[j];
                        if (!char.IsDigit(c))
                        {
                            break;
                        }
                        iStart = j;
                    }
                    for (int j = i + 1; j < strGoogleStreet.Length; j++)
                    {
                        char c = strGoogleStreet[j];
                        if (!char.IsDigit(c))
                        {
                            break;
                        }
                        iEnd = j;
                    }
                    // iStart only marks that a digit precedes the hyphen. The cut position comes
                    // from iEnd, the last digit after the hyphen.
                    if (iStart >= 0 && iEnd > 0)
                    {
                        strGoogleStreet = strGoogleStreet.Substring(0, iEnd + 1);
                    }
                }
            }
            return strGoogleStreet;
        }

        /// <summary>
        /// Setting the charset re-derives the displayed country name from the current
        /// strCountryCode, so changing the charset changes the language of country.
        /// </summary>
        public WRECOG_CharSet RegCharSet
        {
            set
            {
                m_RegCharset = value;
                strCountry = XGlobalStorage.GetGlobalX().CountryCode.GetStringByKeyInRecogCharset(strCountryCode, m_RegCharset);
            }
            get
            {
                return m_RegCharset;
            }
        }

        /// <summary>
        /// Stores the key for the given ID and refreshes the country name in the current
        /// recognition charset. It is the single point where code and name are updated together.
        /// </summary>
        public void SetCountryCode(MLG_COUNTRYCODE.strID strID)
        {
            this.strCountryCode = XCountryCode.GetKeyByID(strID);
            strCountry = XGlobalStorage.GetGlobalX().CountryCode.GetStringByKeyInRecogCharset(strCountryCode, RegCharSet);
        }

        /// <summary>
        /// This is the size of the global country table, not anything specific to this address.
        /// </summary>
        public int CountryCodeCount
        {
            get
            {
                return XGlobalStorage.GetGlobalX().CountryCode.CountryCount;
            }
        }

        /// <summary>
        /// The recognition charset is converted to a UI charset so the cell text is in the language
        /// this address was recognized in.
        /// </summary>
        public XCountryCodeCell GetCountryKeyCell(int nIdx)
        {
            WCUI_CharSet ucharset = WSKernel.RegCharsetToUICharset(this.RegCharSet);
            return this.GetCC().GetCellByIdx(nIdx, ucharset);
        }

        private XCountryCode GetCC()
        {
            return XGlobalStorage.GetGlobalX().CountryCode;
        }

        /// <summary>
        /// A null or empty key is ignored and leaves the current country untouched.
        /// </summary>
        public void SetCountryKey(string strKey)
        {
            if (!String.IsNullOrEmpty(strKey))
            {
                MLG_COUNTRYCODE.strID strID = XCountryCode.GetIDbyKey(strKey);
                SetCountryCode(strID);
            }
        }

        // try to set country string, return succ or failt
        public bool SetCountryStringbyCharset(String strCountry, WRECOG_CharSet regFindCharset)
        {
            // Succeeds only with a real charset and non-empty text that the country table finds in
            // that charset's region. The charset is set before the key so the stored name is
            // produced in the new language.
            if ((regFindCharset != WRECOG_CharSet.PP_NULL) && !String.IsNullOrEmpty(strCountry))
            {
                WCUI_CharSet charset = WSKernel.RegCharsetToUICharset(regFindCharset);
                String tempID = XGlobalStorage.GetGlobalX().CountryCode.GetKeyByCountryStringinRegion(strCountry, charset);
                if (!String.IsNullOrEmpty(tempID))
                {
                    this.RegCharSet = regFindCharset;
                    SetCountryKey(tempID);
                    return true;
                }
            }
            return false;
        } // func end

        /// <summary>
        /// Resolves free text to a country in up to three steps. It tries the region of the current
        /// charset, then the English table, then the global language table. A hit stores the key
        /// and reruns the kernel format check. Null or empty text, or no match anywhere, returns
        /// false and leaves the old country code in place.
        /// </summary>
        public bool SetCountryString(String strCountry)
        {
            // 如果为空, 返回
            if (String.IsNullOrEmpty(strCountry))
            {
                // Returning here also skips the format check, so Fmt stays as it was.
                return false;
            }

            // 确保之前的识别语言设置正确, 否则设成产品界面语言
            if (RegCharSet == WRECOG_CharSet.PP_NULL)
            {
                //bug 9096
                this.RegCharSet = WSKernel.UICharsetToRegCharset(XGlobalStorage.GetGlobalX().ProductUICharSet);

            }

            // 如果之前的识别语言设置正确
            if (RegCharSet != WRECOG_CharSet.PP_NULL)
            {
                // The region lookup uses the UI charset that matches the recognition charset.
                WCUI_CharSet charset = WSKernel.RegCharsetToUICharset(RegCharSet);
                String strID = XGlobalStorage.GetGlobalX().CountryCode.GetKeyByCountryStringinRegion(strCountry, charset);
                if (String.IsNullOrEmpty(strID))
                {
                    // 如果没有找到, 则用英文查询. 至少保证它能自动对应到中英的对象上
                    strID = XGlobalStorage.GetGlobalX().CountryCode.GetKeyByCountryStringinRegion(strCountry, WCUI_CharSet.ENGLISH);
                    if (strID != null)
                    {
                        // An English-table hit switches the address to English recognition and the
                        // USA format before the key is stored, so the stored name comes out in
                        // English.
                        this.RegCharSet = WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO;
                        this.Fmt = ADDR_FMT.AF_USA; // 没有英文的, 必须是英文国家
                    }
                }
                if (!String.IsNullOrEmpty(strID))
                {
                    this.SetCountryKey(strID);
                }
                else
                {
                    //bug12942
                    String strIDbylanguage =XGlobalStorage.GetGlobalX().GetCountryIDByLanguageTable(strCountry);
                    if (!String.IsNullOrEmpty(strIDbylanguage))
                    {
                        this.SetCountryKey(strIDbylanguage);
                    }
                    else
                    {
                        // Even when no country is found, the format is still re-evaluated from the
                        // current fields.
                        CheckAddressFmtByKernel();
                        return false;
                    }
                }
                // Runs after SetCountryKey so the kernel sees the new country code.
                CheckAddressFmtByKernel();
            }
            else
            {
                // Reached only when the charset is still PP_NULL after trying the product UI
                // charset.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the kernel for the address format from all five fields, the current Fmt, the
        /// country ID, the kernel language of the recognition charset and the OS culture of the
        /// current thread, then overwrites Fmt with its answer. Results can differ between threads
        /// or machines with different cultures.
        /// </summary>
        private void CheckAddressFmtByKernel()
        {
            WSCard.KernelLangID KernLangID = WSCard.GetKernelLangIDbyRecogID(RegCharSet);
            int osLangID = Thread.CurrentThread.CurrentCulture.LCID;
            WCSystem_CharSet systemLangID = KernelAddressPhone.GetSystemLangIDByOSLangID(osLangID);
            MLG_COUNTRYCODE.strID id = XCountryCode.GetIDbyKey(this.strCountryCode);
            this.Fmt = KernelAddressPhone.GetAddressFormatID(this.Street, this.city,
                 this.state, this.zip, this.country, this.Fmt, id, KernLangID, systemLangID);
        }
        /// <summary>
        /// AF_NONE marks "not yet decided". FromKernelString, SetCountryString and CheckAddrFmt
        /// replace it later.
        /// </summary>
        public WXAddressObject()
        {
            Fmt = ADDR_FMT.AF_NONE;  // 这个变量比较重要, 它确定了该地址的输出样式.
        }

        /// <summary>
        /// Lists every ADDR_FMT value except AF_NONE, in the order returned by Enum.GetValues (by
        /// underlying value).
        /// </summary>
        public List<ADDR_FMT> GetAllAddrFmt()
        {
            List<ADDR_FMT> list = new List<ADDR_FMT>();
            int nLen = Enum.GetValues(typeof(ADDR_FMT)).Length;
            for (int i = 0; i < nLen; i++)
            {
                ADDR_FMT FMT = (ADDR_FMT)Enum.GetValues(typeof(ADDR_FMT)).GetValue(i);
                if (FMT != ADDR_FMT.AF_NONE)
                {
                     list.Add(FMT);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps a recognition charset to a default layout. All Chinese variants give AF_TAIWAN,
        /// Japanese gives AF_JAPAN, Korean AF_KOREA and English AF_USA. The listed European
        /// charsets fall through to default, so any charset not named above, including PP_NULL,
        /// gives AF_EUROPE.
        /// </summary>
        static public ADDR_FMT GetAddrFmtByCharSet(WRECOG_CharSet wCharSet)
        {
            ADDR_FMT addrFmt = ADDR_FMT.AF_USA;

            switch (wCharSet)
            {
                case WRECOG_CharSet.PP_CHARSET_CHINESE_AUTO:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_PRC:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_HK:
                case WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN:
                    {
                        addrFmt = ADDR_FMT.AF_TAIWAN;
                    }
                    break;

                case WRECOG_CharSet.PP_CHARSET_JAPANESE:
                    {
                        addrFmt = ADDR_FMT.AF_JAPAN;
                    }
                    break;

                case WRECOG_CharSet.PP_CHARSET_KOREAN:
                    {
                        addrFmt = ADDR_FMT.AF_KOREA;
                    }
                    break;

                // 英文
                case WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO:
                    {
                        addrFmt = ADDR_FMT.AF_USA;
                    }
                    break;

                // bug 4865. 其他的欧洲语言. 即: 除却英文以外的语言.
                case WRECOG_CharSet.PP_CHARSET_GERMAN_AUTO:       // 德文
                case WRECOG_CharSet.PP_CHARSET_RUSSIAN:           // 俄文
                case WRECOG_CharSet.PP_CHARSET_FRENCH_AUTO:       // 法文
                case WRECOG_CharSet.PP_CHARSET_ITALIAN_AUTO:      // 意大利文
                case WRECOG_CharSet.PP_CHARSET_SPANISH_AUTO:      // 西班牙文
                case WRECOG_CharSet.PP_CHARSET_ARABIC:            // 阿拉伯文
                case WRECOG_CharSet.PP_CHARSET_POLISH_AUTO:       // 波兰文
                case WRECOG_CharSet.PP_CHARSET_DUTCH_AUTO:        // 荷兰文
                case WRECOG_CharSet.PP_CHARSET_SWEDISH_AUTO:      // 瑞典文
                case WRECOG_CharSet.PP_CHARSET_GREEK:             // 希腊文
                case WRECOG_CharSet.PP_CHARSET_NORWEGIAN_AUTO:    // 挪威文
                case WRECOG_CharSet.PP_CHARSET_DANISH_AUTO:       // 丹麦文
                case WRECOG_CharSet.PP_CHARSET_FINNISH_AUTO:      // 芬兰文
                case WRECOG_CharSet.PP_CHARSET_HUNGARIAN_AUTO:    // 匈牙利文
                case WRECOG_CharSet.PP_CHARSET_PORTUGUESE_AUTO:   // 葡萄牙文
                case WRECOG_CharSet.PP_CHARSET_ROMANIAN_AUTO:     // 罗马尼亚文
                case WRECOG_CharSet.PP_CHARSET_PORTUGUESE_BRAZIL: // 巴西
                case WRECOG_CharSet.PP_CHARSET_CZECH:             // 捷克文
                case WRECOG_CharSet.PP_CHARSET_TURKISH:           // 土耳其
                case WRECOG_CharSet.PP_CHARSET_SLOVENIAN:         // 斯洛伐尼亚 
                default:
                    {
                        addrFmt = ADDR_FMT.AF_EUROPE;
                    }
                    break;
            }
            return addrFmt;
        } // function end

        /// <summary>
        /// Fills the address from a kernel result of up to five newline-separated lines: street,
        /// city, state, zip, country key. Null or empty input changes nothing. Missing trailing
        /// lines leave those members as they were, and lines after the fifth are ignored. The
        /// format is then checked against the text.
        /// </summary>
        public void FromKernelString(String strKernelString, WRECOG_CharSet rChar,
            bool bEnglish, WRECOG_CharSet rChineseOutput)
        {
            if (strKernelString == null)
            {
                return;
            }
            if (strKernelString.Length == 0)
            {
                return;
            }
            if (!bEnglish)  // bug 4865
            {
                // Fmt is picked from the original recognized charset before any Chinese output
                // override below, so every Chinese variant still starts from AF_TAIWAN.
                Fmt = GetAddrFmtByCharSet(rChar);
                this.RegCharSet = rChar;
                if (RegCharSet == WRECOG_CharSet.PP_CHARSET_CHINESE_AUTO
                    || RegCharSet == WRECOG_CharSet.PP_CHARSET_CHINESE_HK
                    || RegCharSet == WRECOG_CharSet.PP_CHARSET_CHINESE_PRC
                    || RegCharSet == WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN)
                {
                    // For Chinese input the requested output variant wins, but only TAIWAN or PRC.
                    // Any other rChineseOutput keeps the recognized charset.
                    switch (rChineseOutput)
                    {
                        case WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN:
                            this.RegCharSet = WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN;
                            break;
                        case WRECOG_CharSet.PP_CHARSET_CHINESE_PRC:
                            this.RegCharSet = WRECOG_CharSet.PP_CHARSET_CHINESE_PRC;
                            break;
                    }
                }
            }
            else
            {
                // The English flag overrides whatever charset was recognized.
                Fmt = ADDR_FMT.AF_USA;
                RegCharSet = WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO;
            }
            // Splitting with StringSplitOptions.None keeps empty lines, so an empty segment still
            // takes its slot and sets that member to "".
            String[] strr = { "\n" };
            String[] strs = strKernelString.Split(strr, StringSplitOptions.None);
            int i = 0;
            foreach (String str in strs)
            {
                switch (i)
                {
                    case 0: Street = str; break;
                    case 1: city = str; break;
                    case 2: state = str; break;
                    case 3: zip = str; break;
                    // The fifth line is treated as a country key, not a display name, and an empty
                    // line leaves the country unchanged.
                    case 4: SetCountryKey(str); break;
                    default: break;
                }
                i++;
            }
            // Must run after the fields are filled, because both the Asian-text test and the
            // kernel format check read them.
            CheckAddrFmt();
        }
        /// <summary>
        /// 根据文字和国家来判断, 不能根据配套的国家来决定. 
        /// </summary>
        public void CheckAddrFmt()
        {
            //add ocr data to local check.
            bool IsLocalAddr = false;          
            // An Asian format (Taiwan, Japan, Korea) is kept only when some field contains text
            // IsBelongAsia accepts. Otherwise it drops to AF_USA, so a romanized address
            // recognized as Japanese is laid out like a US address. USA, Europe and any other
            // value are left as they are.
            switch (Fmt)
            {
                case ADDR_FMT.AF_TAIWAN:
                case ADDR_FMT.AF_JAPAN:
                case ADDR_FMT.AF_KOREA:
                    {
                        if (WSUtility.IsBelongAsia(this.Street))
                            IsLocalAddr = true;
                        else if (WSUtility.IsBelongAsia(this.city))
                            IsLocalAddr = true;
                        else if (WSUtility.IsBelongAsia(this.state))
                            IsLocalAddr = true;
                        else if (WSUtility.IsBelongAsia(this.zip))
                            IsLocalAddr = true;
                        else if (WSUtility.IsBelongAsia(this.country))
                            IsLocalAddr = true;
                    }
                    break;
                case ADDR_FMT.AF_USA:

                case ADDR_FMT.AF_EUROPE:
                default:

                    IsLocalAddr = true;
                    break;
            }
            if (!IsLocalAddr)
            {
                Fmt = ADDR_FMT.AF_USA;
            }
            //by this , don't care what fmt is.
            CheckAddressFmtByKernel();
        }

        /// <summary>
        /// Five lines, each ending in a newline, with the localized country name. Null members
        /// become empty lines.
        /// </summary>
        public string ToSyncString()
        {
            return Street + "\n" + city + "\n" + state + "\n" + zip + "\n" + country + "\n";
        }

        /// <summary>
        /// Storage form read back by FromDBString. The fifth line is the country code rather than
        /// the name, and the sixth is the enum name of Fmt with no trailing newline.
        /// </summary>
        public string ToDBString()
        {
            return Street + "\n" + city + "\n" + state + "\n" + zip + "\n" + strCountryCode + "\n" + Fmt;
        }

        /// <summary>
        /// True when any of the five members is non-null, even if it is an empty string.
        /// </summary>
        public bool IsValidate()
        {
            if (Street != null || city != null || state != null || zip != null || country != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Single-line dump of all members, the country code and the charset.
        /// </summary>
        public string ToDetailString()
        {

            return "s=" + Street + " c=" + city + " s=" + state + " z=" + zip + " c=" + country + " FMT=" + Fmt + " CCCode=" + strCountryCode + "regcharset=" + m_RegCharset;
        } // func end
        /// <summary>
        /// Always leaves out zip and country, whatever the global display rule says.
        /// </summary>
        public string GetAddrStrNoZipNoCountry()
        {
            return GetAddrStrNoCountryByFmt(Fmt, false);
        }

        /// <summary>
        /// Zip is always left out. Whether the country shows depends on the global rule: never,
        /// hidden only for the configured country, or always (also the default for unknown rule
        /// values).
        /// </summary>
        public string GetAddrStrNoZip()
        {
            switch ( XGlobalStorage.GetGlobalX().AddressDisplay.Rule )
            {
                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_NOCOUNTRY:
                    {
                        return GetAddrStrNoCountryByFmt(Fmt, false);
                    }
                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_ONE_COUNTRY_NOT_DISPLAY:
                    {

                        return GetAddrStrWithoutOneCountryByFmt(Fmt, XGlobalStorage.GetGlobalX().AddressDisplay.CountryKey, false);
                    }
                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_WITH_COUNTRY:
                default:
                    return GetAddrStrByFmt(Fmt, false);
            }
        }
        /// <summary>
        /// 获得已经指定地址格式的无国家的string
        /// </summary>
        /// <param name="af"></param>
        /// <returns></returns>
        public string GetAddrStrNoCountryByFmt(ADDR_FMT af, bool bWithZip = true)
        {
            // The country is always passed as "", and zip only when bWithZip is true. The kernel
            // lays out the parts according to af.
            string strNoCountry = "";
            if (bWithZip)
            {
                strNoCountry = KernelAddressPhone.GetFullAddress(Street, city, state, zip,
                  "", af);
            }
            else
            {
                strNoCountry = KernelAddressPhone.GetFullAddress(Street, city, state, "",
                   "", af);
            }
            return strNoCountry;
        }
        /// <summary>
        /// 获得已经指定地址格式的string, 指定的国家不显示
        /// </summary>
        /// <param name="af"></param>
        /// <returns></returns>
        public string GetAddrStrWithoutOneCountryByFmt(ADDR_FMT af, MLG_COUNTRYCODE.strID ID, bool bWithZip = true)
        {
            // The stored code is turned into an ID and compared with the configured one. On a
            // match the country text is blanked, so addresses in the home country print without
            // it.
            MLG_COUNTRYCODE.strID countryKey = XCountryCode.GetIDbyKey(this.strCountryCode);
            string strNoCountry = "";
            if (countryKey == ID)
                strNoCountry = "";
            else
                strNoCountry = country;
            string str = "";
            if (bWithZip)
            {
                str = KernelAddressPhone.GetFullAddress(Street, city, state, zip,
                  strNoCountry, af);
            }
            else
            {
                str = KernelAddressPhone.GetFullAddress(Street, city, state, "",
                    strNoCountry, af);
            }
            return str;
        }
        /// <summary>
        /// 获得已经指定地址格式的有国家的string
        /// </summary>
        /// <param name="af"></param>
        /// <returns></returns>
        public string GetAddrStrByFmt(ADDR_FMT af, bool bWithZip = true)
        {
            // Passes the localized country name, and zip only when bWithZip is true.
            string str = "";
            if (bWithZip)
            {
                str = KernelAddressPhone.GetFullAddress(Street, city, state, zip, country, af);
            }
            else
            {
                str = KernelAddressPhone.GetFullAddress(Street, city, state, "", country, af);
            }
            return str;


        }
        /// <summary>
        /// Percent-encodes every UTF-8 byte, ASCII letters included, as two upper-case hex digits.
        /// For example "A b" gives "%41%20%62". A null input returns null, which becomes empty text
        /// when concatenated into a URL.
        /// </summary>
        private string GetUTF8(string strSource)
        {
            string str = "";
            if (strSource != null)
            {
                byte[] b = System.Text.Encoding.UTF8.GetBytes(strSource);
                foreach (byte c in b)
                {
                    // PadLeft makes single-digit bytes two characters, so 0x0A gives "%0A" rather
                    // than "%A".
                    string hex = ("%" + c.ToString("X").PadLeft(2, '0'));
                    str += hex;
                }
            }
            else
            {
                return null;
            }
            return str;
        }

        /// <summary>
        /// Builds a geocoder link for the public map service from the address without zip and
        /// country, with every byte percent-encoded.
        /// </summary>
        public string ToBaiduURL()
        {
            string strBaiduURL = "http://api.map.baidu.com/geocoder?address=" +
              GetUTF8(GetAddrStrNoZipNoCountry()) + "&output=html" + "&src=ADDRMAP";
            return strBaiduURL;
        }

        /// <summary>
        /// The query is the kernel's map-search form of the address for the current Fmt,
        /// percent-encoded.
        /// </summary>
        public string ToGoogleURL()
        {
            string strGoogleURL = "http://maps.google.com/maps?q=";
            strGoogleURL += GetUTF8(this.toGoogleAddress());
            return strGoogleURL;
        }

        public string GetGoogleMapAddressbyFmt(ADDR_FMT af)
        {
            string googleAddr = KernelAddressPhone.GetGoogleMapAddress(Street, city, state, zip, country,
               af);
            return googleAddr;
        }

        /// <summary>
        /// Like GetAddrStrNoZip but with the zip included, under the same global country display
        /// rule.
        /// </summary>
        public override string ToString()
        {
            switch (XGlobalStorage.GetGlobalX().AddressDisplay.Rule)
            {
                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_NOCOUNTRY:
                    {
                        return GetAddrStrNoCountryByFmt(Fmt, true);
                    }

                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_ONE_COUNTRY_NOT_DISPLAY:
                    {
                        return GetAddrStrWithoutOneCountryByFmt(Fmt, XGlobalStorage.GetGlobalX().AddressDisplay.CountryKey);
                    }
                case COUNTRY_IN_ADDRESS_DISPLAY.CIAD_WITH_COUNTRY:
                default:
                    return GetAddrStrByFmt(Fmt);
            }

        } // func end

        public string toGoogleAddress()
        {
            return GetGoogleMapAddressbyFmt(Fmt);
        } // func end

        /// <summary>
        /// Reads the ToDBString form. Fields are taken by position: street, city, state, zip,
        /// country key, then the enum name of Fmt. Empty segments are skipped but still use up a
        /// position, so "Main\n\nIL" sets the street and state and leaves city unchanged. Segments
        /// after the sixth are ignored.
        /// </summary>
        public void FromDBString(String strDBString)
        {
            // 如果为空,返回
            if (String.IsNullOrEmpty(strDBString))
            {
                // Null or empty input leaves every member unchanged.
                return;
            }
            // 省市等分割
            int i = 0;
            // i is the scan position in the string and j the index of the field the next segment
            // belongs to.
            int j = 0;
            bool bLoop = true;
            while (bLoop)
            {
                bool bAdd = false;
                int next = strDBString.IndexOf("\n", i);
                String str = "";
                // A newline at or after i closes a segment. If it is also the last character the
                // loop ends, so a trailing newline produces no extra empty field.
                if (next >= i)        // an empty row is also retrived
                {
                    if (next - i > 0)
                    {
                        str = strDBString.Substring(i, next - i);
                        bAdd = true;
                    }
                    i = next + 1;
                    if (i >= strDBString.Length)
                    {
                        bLoop = false;
                    }
                }
                else if (i < strDBString.Length)
                {
                    // With no further newline the rest of the string is the last segment and the
                    // loop stops.
                    str = strDBString.Substring(i, strDBString.Length - i);
                    bAdd = true;
                    bLoop = false;
                }
                if (bAdd == true)
                {
                    switch (j)
                    {
                        case 0: Street = str; break;
                        case 1: city = str; break;
                        case 2: state = str; break;
                        case 3: zip = str; break;
                        case 4: SetCountryKey(str); break;
                        // Enum.Parse needs a valid ADDR_FMT name or number, which is what
                        // ToDBString writes. Other text makes it throw ArgumentException.
                        case 5: Fmt = (ADDR_FMT)Enum.Parse(typeof(ADDR_FMT), str); break;
                    }
                }
                j++;
            } // while end
        } // func end
    } // class end

    /// <summary>
    /// Orders fields by ascending sequence number only. Fields with equal sequence compare as 0,
    /// and their IDs play no part in the order.
    /// </summary>
    internal class WSFieldSortByIDSeq : IComparer<WSField>
    {
        public int Compare(WSField x, WSField y)
        {
            if (x.GetSeq() < y.GetSeq())
            {
                return -1;
            }
            else if (x.GetSeq() > y.GetSeq())
            {
                return 1;
            }
            return 0;
        }
    }
    // class end
} // namespace end
