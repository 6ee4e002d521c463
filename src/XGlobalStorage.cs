/*
 * Holds process-wide settings: name order, address display rules, search kernel choice, display
 * flags, category list, country code tables and a WDisplayCard. One instance is registered with
 * SetGlobalX and read anywhere through GetGlobalX, which returns null until registration. The
 * constructor stores the environment, creates the country code tables and the display card,
 * applies the defaults and then initializes the native data file found under the program path.
 * GetCountryIDByLanguageTable forwards a lookup string to the same native library and returns its
 * text result.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace MiriVio
{
    public class XAddress_Display
    {
        private COUNTRY_IN_ADDRESS_DISPLAY m_DisplayRule;
        /// <summary>
        /// Starts as 0, which is no defined strID member, until CountryKey is set.
        /// </summary>
        private MLG_COUNTRYCODE.strID m_NoCountryID;

        public XAddress_Display()
        {
            m_DisplayRule = COUNTRY_IN_ADDRESS_DISPLAY.CIAD_WITH_COUNTRY;
        }

        public COUNTRY_IN_ADDRESS_DISPLAY Rule
        {
            set
            {
                m_DisplayRule = value;
            }
            get
            {
                return m_DisplayRule;
            }
        }

        public MLG_COUNTRYCODE.strID CountryKey
        {
            set
            {
                m_NoCountryID = value;
            }
            get
            {
                return m_NoCountryID;
            }
        }
    }

    //This is WSB common values storage class which which play all software element access role.
    public class XGlobalStorage
    {
        public enum NAME_ARRAY
        {
            NA_FL = 1,
            NA_LF = 2
        }

        public enum AddressSearchKernel
        {
            ASK_AUTO = 0,
            ASK_Baidu = 1,
            ASK_Google = 2
            
        }

        public UI_TREEMODE ProjectUITreeMode
        {
            get;
            set;
        }

        public List<CategoryX> vLocalCategoryX
        {
            set;
            get;
        }

        public NAME_ARRAY AsiaFullNameArray
        {
            get;
            set;
        }

        public NAME_ARRAY unAsiaFullNameArray
        {
            get;
            set;
        }

        public bool IsDisplayIndependZipCode
        {
            get;
            set;
        }

        public AddressSearchKernel CurrentAddressSearchKernel
        {
            get;
            set;
        }
        /// <summary>
        /// The single shared instance. Each SetGlobalX call replaces it.
        /// </summary>
        private static XGlobalStorage m_GlobalStorage;
        WSBUtility.EnviObj m_EnviObj;

        public XAddress_Display AddressDisplay
        {
            get
            {
                return m_addressDisplay;
            }
            set
            {
                m_addressDisplay = value;
            }
        }

        XCountryCode m_CountryCode;

        public WCUI_CharSet ProductUICharSet
        {
            get;
            set;
        }

        /// <summary>
        /// Replaces AddressDisplay with a new instance, so calling this again discards any Rule or
        /// CountryKey that was set before.
        /// </summary>
        public void InitSettingValue()
        {
            AsiaFullNameArray = NAME_ARRAY.NA_LF;
            unAsiaFullNameArray = NAME_ARRAY.NA_FL;
            m_addressDisplay = new XAddress_Display();
            IsDisplayIndependZipCode = false;
            CurrentAddressSearchKernel = AddressSearchKernel.ASK_AUTO;
        }

        /// <summary>
        /// env must not be null. The native library is first loaded inside this constructor, so a
        /// missing DLL surfaces here as DllNotFoundException.
        /// </summary>
        public XGlobalStorage(WSBUtility.EnviObj env)
        {
            m_EnviObj = env;
            m_CountryCode = new XCountryCode();
            if (m_DisplayCard == null)
            {
                m_DisplayCard = new WDisplayCard();
            }

            InitSettingValue();

            if (!string.IsNullOrEmpty(env.ProgramPath))
            {
                // The file name is appended with no separator, so ProgramPath must already end
                // with one. A null or empty path skips native initialization entirely.
                InitDatFile(env.ProgramPath + "langcode.txt");
            }

            vLocalCategoryX = new List<CategoryX>();
        }

        WDisplayCard m_DisplayCard;
        public WDisplayCard DisplayCard
        {
            get
            {
                return m_DisplayCard;
            }
        }

        [DllImport("PPS2CountryID.dll", EntryPoint = "IDF", CharSet=CharSet.Unicode)]
        static extern int InitDatFile(string fileName);
        [DllImport("PPS2CountryID.dll", EntryPoint = "GCID", CharSet = CharSet.Unicode)]
        static extern int GetCountryID(string findStr, StringBuilder retCountryID, int retBufSize);

        public XCountryCode CountryCode
        {
            get
            {
                return m_CountryCode;
            }
        }

        /// <summary>
        /// The native call receives a buffer of 512 characters and its capacity. Only a return
        /// value of exactly 1 gives the buffer's text, and any other return gives null.
        /// </summary>
        public string GetCountryIDByLanguageTable(string findStr)
        {
            const int retBufSize = 512;
            StringBuilder retCountryID = new StringBuilder("", retBufSize);
            if (GetCountryID(findStr, retCountryID, retBufSize) == 1)
            {
                return retCountryID.ToString();
            }
            else
            {
                return null;
            }
        }

        public static void SetGlobalX(XGlobalStorage xgs)
        {
            m_GlobalStorage = xgs;
        }

        private XAddress_Display m_addressDisplay;

        public bool IsDisplayMiddleName
        {
            set;
            get;
        }

        public bool IsDislpayCorpateNum
        {
            set;
            get;
        }

        public uint LogoMaxLength
        {
            set;
            get;
        }

        public bool IsDisplayJapanPhonetic
        {
            set;
            get;
        }

        public bool IsDisplayKoreanPhonetic
        {
            set;
            get;
        }

        public bool IsAsia
        {
            set;
            get;
        }

        /// <summary>
        /// Returns null until SetGlobalX has been called. WCUserDefine.ToString depends on this
        /// being set.
        /// </summary>
        public static XGlobalStorage GetGlobalX()
        {
            return m_GlobalStorage;
        }

        public WCFieldID SortField
        {
            set;
            get;
        }

        public WSBUtility.EnviObj EnvirObj
        {
            get
            {
                return m_EnviObj;
            }
        }
    }
}
