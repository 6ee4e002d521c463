/*
 * Checks XCountryCode lookups between enum IDs, two-letter keys and country names per UI language.
 * Static key lookups accept "TW" and return the lowercase "tw". Name lookups need a name
 * registered for the language asked.
 */
using Xunit;

namespace MiriVio.Tests
{
    public class CountryCodeTests
    {
        readonly XCountryCode m_cc = Setup.Global().CountryCode;

        [Fact]
        public void CountryNamesAndKeysPerLanguage()
        {
            Assert.Equal(MLG_COUNTRYCODE.strID.cc_tw, XCountryCode.GetIDbyKey("TW"));
            Assert.Equal("tw", XCountryCode.GetKeyByID(MLG_COUNTRYCODE.strID.cc_tw));
            Assert.Equal("台灣", m_cc.GetStringByKey("TW", WCUI_CharSet.CHINESE_TC));
            Assert.Equal("jp", m_cc.GetKeyByCountryStringinRegion("Japan", WCUI_CharSet.ENGLISH));
            Assert.Equal("Taiwan", m_cc.GetCellByID(MLG_COUNTRYCODE.strID.cc_tw, WCUI_CharSet.ENGLISH).Country);
            Assert.Equal("us", m_cc.GetCellByIdx(0, WCUI_CharSet.ENGLISH).Key);
            Assert.Equal(MLG_COUNTRYCODE.strID.cc_de, XCountryCode.GetDefaultCountryCodeByUI(WCUI_CharSet.GERMAN));
            Assert.Equal(WRECOG_CharSet.PP_CHARSET_JAPANESE, m_cc.GetCharsetByCountryStrAKey("jp", "日本"));
            Assert.Equal("台灣", m_cc.GetStringByKeyInRecogCharset("tw", WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN));
        }

        [Fact]
        public void RecognitionCharsetFallsBackToSameLowByteThenEnglish()
        {
            // Hong Kong Chinese has no UI language of its own: the first with low byte 0x04 is Traditional Chinese
            Assert.Equal("台灣", m_cc.GetStringByKeyInRecogCharset("tw", WRECOG_CharSet.PP_CHARSET_CHINESE_HK));
            // A recognition charset with no matching UI language ends at the English name.
            Assert.Equal("Taiwan", m_cc.GetStringByKeyInRecogCharset("tw", WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO));
            Assert.Equal("Taiwan", m_cc.GetStringByKeyInRecogCharset("tw", WRECOG_CharSet.PP_CHARSET_SLOVENIAN));
        }

        [Fact]
        public void UnknownKeysNamesAndLanguagesFindNothing()
        {
            // Misses differ by method: ID lookups give (strID)0, key, name and cell lookups give
            // null, GetStringByKey gives an empty string and the charset lookup gives PP_NULL.
            Assert.Equal((MLG_COUNTRYCODE.strID)0, XCountryCode.GetIDbyKey("zz"));
            Assert.Equal((MLG_COUNTRYCODE.strID)0, XCountryCode.GetIDbyKey(null));
            Assert.Null(XCountryCode.GetKeyByID((MLG_COUNTRYCODE.strID)0));
            Assert.Null(m_cc.GetKeyByCountryStringinRegion("Atlantis", WCUI_CharSet.ENGLISH));
            Assert.Null(m_cc.GetCellByID(MLG_COUNTRYCODE.strID.cc_fr, WCUI_CharSet.ENGLISH));
            Assert.Equal("", m_cc.GetStringByKey("tw", WCUI_CharSet.FRENCH));
            Assert.Equal(WRECOG_CharSet.PP_NULL, m_cc.GetCharsetByCountryStrAKey("jp", "Nippon"));
        }
    }
}
