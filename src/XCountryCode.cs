/*
 * Keeps country code tables per UI character set and converts between country enum members,
 * two-letter keys and localized country names. Add files each entry into the XCountryCodeUI group
 * for its charset, creating the group on first use. Every lookup first picks that charset's group,
 * then scans its cells in insertion order and returns the first match. Until Add has filled a
 * group, lookups for that charset return null or an empty string. Static helpers map strID members
 * to keys through the "cc_" name prefix, and the recognition helpers bridge WRECOG_CharSet and
 * WCUI_CharSet by numeric value.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MiriVio{
    /// <summary>
    /// Holds the cells of one UI charset in insertion order. Every search is linear, and the first
    /// match wins.
    /// </summary>
    public class XCountryCodeUI
    {
        /// <summary>
        /// This public field and the UICharset property expose the same value. XCountryCode reads
        /// it through both when it picks a group.
        /// </summary>
        public WCUI_CharSet uiCharSet;

        public WCUI_CharSet UICharset
        {
            get
            {
                return uiCharSet;
            }
        }
        public XCountryCodeUI(WCUI_CharSet ui)
        {
            uiCharSet = ui;
        }

        /// <summary>
        /// Returns the first cell with this ID, or null if there is none. Add does not reject
        /// repeated IDs, so later duplicates are never returned.
        /// </summary>
        public XCountryCodeCell GetCellByID(MLG_COUNTRYCODE.strID ID)
        {
            foreach (var iterator in m_rList)
            {
                if (iterator.ID == ID)
                {
                    return iterator;
                }
            }
            return null;
        }

        /// <summary>
        /// The index counts cells in the order they were added, not in enum order. An index outside
        /// the list throws ArgumentOutOfRangeException.
        /// </summary>
        public XCountryCodeCell GetCellByIdx(int nIdx)
        {
            return m_rList[nIdx];
        }

        /// <summary>
        /// Appends a new cell without checking for an existing key or ID.
        /// </summary>
        public void Add(MLG_COUNTRYCODE.strID nID,string strKey, string strValue)
        {
            XCountryCodeCell zCell = (new XCountryCodeCell());
            zCell.Key       = strKey;
            zCell.Country = strValue;
            zCell.ID        = nID;
            m_rList.Add(zCell);
        }

        /// <summary>
        /// Matches by prefix with a culture-sensitive IndexOf, so "Ger" finds a cell whose Country
        /// is "Germany". An empty string matches the first cell because IndexOf("") returns 0. A
        /// null argument, or a cell with a null Country, throws. Returns null when no name starts
        /// with the text.
        /// </summary>
        public string FindKey(string strCountry)
        {
            foreach(var iterator in m_rList)
            {
                if(iterator.Country.IndexOf(strCountry) == 0)
                {
                    return iterator.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Keys are compared after ToLowerInvariant, so "US" finds a cell whose key is "us". A null
        /// or empty key, or no match, yields "", which callers cannot tell apart from a cell whose
        /// Country is empty.
        /// </summary>
        public string GetString(string strKey)
        {
            if (strKey == null || strKey.Length == 0)
            {
                return "";
            }
            foreach (var iterator in m_rList)
            {
                if (iterator.Key.ToLowerInvariant() == strKey.ToLowerInvariant())
                {
                    return iterator.Country;
                }
            }
            return "";
        }

        List<XCountryCodeCell> m_rList = new List<XCountryCodeCell>();
    }

    /// <summary>
    /// Base type that carries the strID enum. XCountryCode inherits it and can use strID
    /// unqualified.
    /// </summary>
    public class MLG_COUNTRYCODE 
    {
        /// <summary>
        /// Parses the exact, case-sensitive member name, so "cc_de" gives cc_de. Enum.Parse also
        /// accepts numeric text, so "5" gives cc_ke and "999" gives an undefined value without
        /// throwing. A null or unknown name is caught and returns 0, which is no defined member
        /// because cc_bi starts at 1.
        /// </summary>
        public static MLG_COUNTRYCODE.strID GetIDByString(string oneStr)
        {
            try
            {
                MLG_COUNTRYCODE.strID nID = (MLG_COUNTRYCODE.strID)System.Enum.Parse(typeof(MLG_COUNTRYCODE.strID), oneStr);
                return nID;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// cc_bi is 1 and every later member is one more than the one before it, so cc_dj is 2 and
        /// cc_er is 3. Inserting or reordering a member shifts the numeric value of every member
        /// after it. It also shifts the index that GetID uses.
        /// </summary>
        public enum strID
        {
            //Africa:A
            cc_bi = 1,    //Burundi
            cc_dj,	      //Djibouti
            cc_er,	      //Eritrea
            cc_et,	      //Ethiopia
            cc_ke,	      //Kenya
            cc_km,	      //Comoros
            cc_mg,	      //Madagascar
            cc_mu,	      //Mauritius
            cc_mw,	      //Malawi
            cc_mz,	      //Mozambique
            cc_rw,	      //Rwanda
            cc_sc,	      //Seychelles
            cc_so,	      //Somalia
            cc_tz,	      //Tanzania
            cc_ug,	      //Uganda
            cc_zm,	      //Zambia
            cc_zw,	      //Zimbabwe 
            cc_ao,	      //Angola
            cc_cd,	      //Congo, Democratic Republic Of The Belgian Congo
            cc_cf,	      //Central African
            cc_cg,	      //Congo
            cc_cm,	      //Cameroon
            cc_ga,	      //Gabon
            cc_gq,	      //Equatorial Guinea
            cc_st,	      //Sao Tome And Principe
            cc_td,	      //Chad
            cc_dz,	      //Algeria
            cc_eg,	      //Egypt
            cc_ly,	      //Libya
            cc_ma,	      //Morocco
            cc_sd,	      //Sudan
            cc_tn,	      //Tunisia
            cc_bw,	      //Botswana
            cc_ls,	      //Lesotho
            cc_na,	      //Namibia
            cc_sz,	      //Swaziland
            cc_za,	      //South Africa
            cc_bf,	      //Burkina Faso
            cc_bj,	      //Benin
            cc_ci,	      //Cote D Ivoire
            cc_cv,	      //Cape Verde Islands
            cc_gm,	      //Gambia
            cc_gn,	      //Guinea
            cc_gw,	      //Guinea-Bissau
            cc_lr,	      //Liberia
            cc_ml,	      //Mali
            cc_mr,	      //Mauritania
            cc_ne,	      //Niger
            cc_ng,	      //Nigeria
            cc_sh,	      //Saint Helena
            cc_sl,	      //Sierra Leone
            cc_sn,	      //Senegal
            cc_tg,	      //Togo

            //North America:B
            cc_bz,	      //Belize
            cc_cr,	      //Costa Rica
            cc_gt,	      //Guatemala
            cc_hn,	      //Honduras
            cc_mx,	      //Mexico
            cc_ni,	      //Nicaragua
            cc_pa,	      //Panama
            cc_sv,	      //El Salvador
            cc_bm,	      //Bermuda
            cc_ca,	      //Canada
            cc_gl,	      //Greenland
            cc_us,	      //United States of America

            //South America: D
            cc_ar,	      //Argentina
            cc_bo,	      //Bolivia
            cc_br,	      //Brazil
            cc_cl,	      //Chile
            cc_co,	      //Colombia
            cc_ec,	      //Ecuador
            cc_fk,	      //Falkland Island	
            cc_gy,	      //Guyana
            cc_pe,	      //Peru
            cc_py,	      //Paraguay
            cc_sr,	      //Suriname
            cc_uy,	      //Uruguay
            cc_ve,	      //Venezuela

            //Central Asia:E
            cc_kg,	      //Kyrgyzstan
            cc_kz,	      //Kazakhstan
            cc_tj,	      //Tajikistan
            cc_tm,	      //Turkmenistan (Formerly Turkestan)
            cc_uz,	      //Uzbekistan

            //East Asia:F
            cc_cn,	      //China
            cc_hk,	      //Hongkong
            cc_jp,	      //Japan
            cc_kp,	      //Korean Peoples Democratic Republic
            cc_kr,	      //South Korea
            cc_mn,	      //Mongolia
            cc_mo,	      //Macao
            cc_tw,	      //Taiwan

            //Southeast Asia:G
            cc_bn,	      //Brunei Darussalam
            cc_id,	      //Indonesia
            cc_kh,	      //Cambodia
            cc_la,	      //Laos
            cc_mm,	      //Myanmar
            cc_my,	      //Malaysia
            cc_ph,	      //Philippine Island
            cc_sg,	      //Singapore
            cc_th,	      //Thailand
            cc_tl,	      //East Timor
            cc_vn,	      //Vietnam

            //South Asia:H
            cc_af,	      //Afghanistan
            cc_bd,	      //Bangladesh
            cc_bt,	      //Bhutan
            cc_in,	      //India
            cc_ir,	      //Iran
            cc_lk,	      //Sri Lanka
            cc_mv,	      //Maldives
            cc_np,	      //Nepal
            cc_pk,	      //Pakistan

            //West Asia:I
            cc_ae,	      //United Arab Emirates
            cc_am,	      //Armenia
            cc_az,	      //Azerbaijan
            cc_bh,	      //Bahrain
            cc_ge,	      //Georgia
            cc_il,	      //Israel
            cc_iq,	      //Iraq
            cc_jo,	      //Jordan
            cc_kw,	      //Kuwait
            cc_lb,	      //Lebanon
            cc_om,	      //Oman
            cc_qa,	      //Qatar
            cc_sa,	      //Saudi Arabia
            cc_sy,	      //Syria
            cc_tr,	      //Turkey
            cc_ye,	      //Yemen
             
            //Caribbean(No empire nation):J
	        cc_ag,	//Antigua And Barbuda
	        cc_bb,	//Barbados
	        cc_bs,	//Bahama Islands (Commonwealth of The)
	        cc_cu,	//Cuba
	        cc_dm,	//Dominica
	        cc_do,	//Dominican Republic
	        cc_gd,	//Grenada
	        cc_ht,	//Haiti
	        cc_jm,	//Jamaica
	        cc_ky,	//Cayman Island
	        cc_lc,	//Saint Lucia
	        cc_tt,	//Trinidad and Tobago
	        cc_vc,	//Saint Vincent And The Grenadines

            //Europe:K
            cc_ad,	//Andorra
            cc_al,	//Albania
            cc_at,	//Austria
            cc_ba,	//Bosnia Herzegonvina
            cc_be,	//Belgium
            cc_bg,	//Bulgaria
            cc_by,	//Belarus (formerly Byelorussia)
            cc_ch,	//Switzerland
            cc_cy,	//Cyprus
            cc_cz,	//Czech Republic
            cc_de,	//Germany
            cc_dk,	//Denmark
            cc_ee,	//Estonia
            cc_es,	//Spain
            cc_fi,	//Finland
            cc_fo,	//Faroes (Also Faero)
            cc_fr,	//France
            cc_uk,	//United Kingdom
            cc_gr,	//Greece
            cc_hr,	//Croatia
            cc_hu,	//Hungary
            cc_ie,	//Ireland
            cc_im,	//Isle Of Man
            cc_is,	//Iceland
            cc_it,	//Italy
            cc_li,	//Liechtenstein
            cc_lt,	//Lithuania
            cc_lu,	//Luxembourg
            cc_lv,	//Latvia
            cc_mc,	//Monaco
            cc_md,	//Moldova
            cc_me,	//Montenegro
            cc_mk,	//Macedonia, Republic Of (Formerly Macedonia, Yugoslav Republic Of)
            cc_mt,	//Malta
            cc_nl,	//Netherlands
            cc_no,	//Norway
            cc_pl,	//Poland
            cc_pt,	//Portugal
            cc_ro,	//Romania
            cc_rs,	//Serbia
            cc_ru,	//Russia
            cc_se,	//Sweden
            cc_si,	//Slovenia
            cc_sk,	//Slovakia
            cc_ua,	//Ukraine
            cc_va,	//Vatican

            //Oceanic:L
            cc_au,	//Australia
            cc_fj,	//Fiji
            cc_gs,	//South Georgia and the South Sandwich Islands
            cc_ki,	//Kiribati
            cc_nc,	//New Caledonia
            cc_nr,	//Nauru
            cc_nz,	//New Zealand
            cc_pf,	//French Polynesia
            cc_pg,	//Papua New Guinea
            cc_sb,	//Solomon Islands
            cc_to,	//Tonga
            cc_tv,	//Tuvalu
            cc_vu,	//Vanuatu
            cc_ws,	//Samoa
        }
    }

    public class XCountryCode: MLG_COUNTRYCODE
    {
        /// <summary>
        /// ENGLISH and every charset not listed both give cc_us. The two Portuguese charsets map to
        /// different countries: PORTUGUESE gives cc_pt and PORTUGUESE_BZ gives cc_br.
        /// </summary>
        public static MLG_COUNTRYCODE.strID GetDefaultCountryCodeByUI(WCUI_CharSet charset)
        {
            switch (charset)
            { 
                case WCUI_CharSet.ARABIC:
                    return strID.cc_sa;
                case WCUI_CharSet.CHINESE_SC:
                    return strID.cc_cn;
                case WCUI_CharSet.CHINESE_TC:
                    return strID.cc_tw;
                 case WCUI_CharSet.CROATIAN:
                    return strID.cc_hr;
                case WCUI_CharSet.CZECH:
                    return strID.cc_cz;
                case WCUI_CharSet.DANISH:
                    return strID.cc_dk;
                case WCUI_CharSet.DUTCH:
                    return strID.cc_nl;
                case WCUI_CharSet.ENGLISH:
                    return strID.cc_us;
                case WCUI_CharSet.FINNISH:
                    return strID.cc_fi;
                case WCUI_CharSet.FRENCH:
                    return strID.cc_fr;
                case WCUI_CharSet.GERMAN:
                    return strID.cc_de;
                case WCUI_CharSet.GREECE:
                    return strID.cc_gr;
                case WCUI_CharSet.HUNGARIAN:
                    return strID.cc_hu;
                case WCUI_CharSet.INDONESIAN:
                    return strID.cc_id;
                case WCUI_CharSet.ITALIAN:
                    return strID.cc_it;
                case WCUI_CharSet.JAPANESE:
                    return strID.cc_jp;
                case WCUI_CharSet.KOREAN:
                    return strID.cc_kr;
                case WCUI_CharSet.NORWEGIAN:
                    return strID.cc_no;
                case WCUI_CharSet.POLISH:
                    return strID.cc_pl;
                case WCUI_CharSet.PORTUGUESE:
                    return strID.cc_pt;
                case WCUI_CharSet.PORTUGUESE_BZ:
                    return strID.cc_br;
                case WCUI_CharSet.ROMANIAN:
                    return strID.cc_ro;
                case WCUI_CharSet.RUSSIAN:
                    return strID.cc_ru;
                case WCUI_CharSet.SLOVAK:
                    return strID.cc_sk;
                case WCUI_CharSet.SPANISH:
                    return strID.cc_es;
                case WCUI_CharSet.SWEDISH:
                    return strID.cc_se;
                case WCUI_CharSet.THAI:
                    return strID.cc_th;
                case WCUI_CharSet.TURKISH:
                    return strID.cc_tr;
                case WCUI_CharSet.UKRAINIAN:
                    return strID.cc_ua;
                default:                    
                return strID.cc_us;
            }
        }

        /// <summary>
        /// Per-charset groups. Because Add reuses an existing group, each charset has at most one
        /// group.
        /// </summary>
        List<XCountryCodeUI> m_rList = new System.Collections.Generic.List<XCountryCodeUI>();

        /// <summary>
        /// Counts the enum's defined values, whatever data has been added. Lists sized by this
        /// count match GetID indexes 0 to CountryCount - 1.
        /// </summary>
        public int CountryCount
        {
            get
            {
                return System.Enum.GetValues(typeof(MLG_COUNTRYCODE.strID)).Length;
            }
        }

        public int UICount
        {
            get
            {
                return System.Enum.GetValues(typeof(WCUI_CharSet)).Length;
            }
        }

        /// <summary>
        /// Enum.GetValues returns the values sorted by their unsigned value, so the index follows
        /// numeric order. An index outside 0 to UICount - 1 throws IndexOutOfRangeException.
        /// </summary>
        public WCUI_CharSet GetUIByIdx(int nIdx)
        {
            return (WCUI_CharSet)System.Enum.GetValues(typeof(WCUI_CharSet)).GetValue(nIdx);
        }

        /// <summary>
        /// Example: the first Add for ENGLISH creates a group holding one cell, and a second Add
        /// for ENGLISH appends to that same group instead of creating another.
        /// </summary>
        public void Add(WCUI_CharSet uiCharset,MLG_COUNTRYCODE.strID ID, string strKey, string strCountry)
        {
            bool isFind = false;
            foreach (var iterator in m_rList)
            {
                if (iterator.uiCharSet == uiCharset)
                {
                    iterator.Add(ID, strKey, strCountry);
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                XCountryCodeUI xCountry = new XCountryCodeUI(uiCharset);
                xCountry.Add(ID, strKey, strCountry);
                m_rList.Add(xCountry);
            }

        }

        /// <summary>
        /// Values are sorted ascending, so GetID(0) is cc_bi, the member with value 1, and
        /// GetID(CountryCount - 1) is cc_ws.
        /// </summary>
        public MLG_COUNTRYCODE.strID GetID(int nIdx)
        {
            return (MLG_COUNTRYCODE.strID)System.Enum.GetValues(typeof(MLG_COUNTRYCODE.strID)).GetValue(nIdx);
        }
        /// <summary>
        /// Example: GetKey(0) resolves cc_bi and returns "bi".
        /// </summary>
        public string GetKey(int nIdx)
        {
            return GetKeyByID(GetID(nIdx));
        }

        /// <summary>
        /// The key is lowercased before the prefix is added, so "DE" becomes "cc_de" and gives
        /// cc_de. An unknown key such as "xx" makes Parse throw, and the method returns 0. A
        /// numeric key such as "5" becomes "cc_5", which does not parse and also gives 0.
        /// </summary>
        public static MLG_COUNTRYCODE.strID GetIDbyKey(string strKey)
        {
            if(string.IsNullOrEmpty(strKey))
            {
                return 0;
            }
            string strID = "cc_" + strKey.ToLowerInvariant();
            try
            {
               MLG_COUNTRYCODE.strID nID = (MLG_COUNTRYCODE.strID)System.Enum.Parse(typeof(MLG_COUNTRYCODE.strID), strID);
                return nID;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Example: cc_fr gives "fr". An undefined value such as 0 prints as "0", has no "cc_"
        /// prefix and gives null.
        /// </summary>
        public static string GetKeyByID(MLG_COUNTRYCODE.strID ID)
        {
            string zKey = ID.ToString();
            if (zKey.IndexOf("cc_") == 0)
            {
                zKey = zKey.Substring(3, zKey.Length - 3);
            }
            else
            {
                zKey = null;
            }
            return zKey;
        }

        /// <summary>
        /// Searches only the first group whose charset matches. The result is "" when no group
        /// exists for the charset, so an unloaded charset looks the same as a missing key.
        /// </summary>
        public string GetStringByKey(string strKey, WCUI_CharSet wUICharSet)
        {
            foreach (var iterator in m_rList)
            {
                if (wUICharSet == iterator.uiCharSet)
                {
                    return iterator.GetString(strKey);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns null when the charset has no group or when no country name in it starts with the
        /// text.
        /// </summary>
        public string GetKeyByCountryStringinRegion(string strCountry, WCUI_CharSet wUICharSet)
        {
            foreach (var iterator in m_rList)
            {
                if (wUICharSet == iterator.uiCharSet)
                {
                    return iterator.FindKey(strCountry);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when the charset has no group, as well as when the group has no cell with
        /// this ID.
        /// </summary>
        public XCountryCodeCell GetCellByID(MLG_COUNTRYCODE.strID ID, WCUI_CharSet wUICharSet)
        {
            foreach (var iterator in m_rList)
            {
                if (wUICharSet == iterator.UICharset)
                {
                    return iterator.GetCellByID(ID);
                }
            }
            return null;
        }

        /// <summary>
        /// The index counts the cells of the chosen charset in the order they were added. A charset
        /// with no group yields null, but a bad index in an existing group throws.
        /// </summary>
        public XCountryCodeCell GetCellByIdx(int nIdx, WCUI_CharSet wUICharSet)
        {
            foreach (var iterator in m_rList)
            {
                if (wUICharSet == iterator.UICharset)
                {
                    return iterator.GetCellByIdx(nIdx);
                }
            }
            return null;
        }

#region Get Country Code Use For recognize

        /// <summary>
        /// Tries each UI charset in ascending value order and returns the recognition charset of
        /// the first one whose localized name for the key equals strCountry, ignoring case.
        /// strCountry must not be null. An empty strCountry matches the first charset that has no
        /// group or no cell for the key, because GetStringByKey returns "" there. Without a match,
        /// the result is PP_NULL.
        /// </summary>
        public WRECOG_CharSet GetCharsetByCountryStrAKey(string strKey, string strCountry)
        {
            int nUICount = System.Enum.GetValues(typeof(WCUI_CharSet)).Length;
            for (int i = 0; i < nUICount; ++i)
            {
                WCUI_CharSet eUI = (WCUI_CharSet)System.Enum.GetValues(typeof(WCUI_CharSet)).GetValue(i);
                string strContry = GetStringByKey(strKey, eUI).ToLower();
                if (strContry == strCountry.ToLower())
                {
                    return WSKernel.UICharsetToRegCharset(eUI);
                }
            }
            return WRECOG_CharSet.PP_NULL;
        }

        //Map the recognize charset to the UI charset with the same value.
        //If failed, get the first one with the same low byte.
        public string GetStringByKeyInRecogCharset(string strKey, WRECOG_CharSet rCharset)
        {
            int wUICount = System.Enum.GetValues(typeof(WCUI_CharSet)).Length;
            // The cast to ushort keeps only the low 16 bits of the recognition value, and the UI
            // values are cut the same way before they are compared.
            int nUseCharset = (ushort)rCharset;
            bool bFindAfterHash = false;
            WCUI_CharSet wUICharSet = WCUI_CharSet.ENGLISH;

            for (int i = 0; i < wUICount; ++i)
            {
                int wInteral = (ushort)((WCUI_CharSet)System.Enum.GetValues(typeof(WCUI_CharSet)).GetValue(i));
                if (nUseCharset == wInteral)
                {
                    wUICharSet = (WCUI_CharSet)wInteral;
                    bFindAfterHash = true;
                    break;
                }
            }

            // Example: a recognition value of 0x0203 with no exact UI match picks the first UI
            // charset, in ascending order, whose value modulo 256 is 0x03, for instance 0x0003.
            if (!bFindAfterHash)
            {
                for (int i = 0; i < wUICount; ++i)
                {
                    int wInteral = (ushort)((WCUI_CharSet)System.Enum.GetValues(typeof(WCUI_CharSet)).GetValue(i));
                    if ((nUseCharset%256) == (wInteral % 256))
                    {
                        wUICharSet = (WCUI_CharSet)wInteral;
                        bFindAfterHash = true;
                        break;
                    }
                }
            }

            // If neither loop found a charset, the lookup uses ENGLISH.
            return GetStringByKey(strKey, wUICharSet);
        }
#endregion

        
    }
}
