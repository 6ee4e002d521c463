/*
 * Checks how WXAddressObject reads an address from a kernel string or a database string and picks
 * its layout from the country and the script of the text. A kernel string holds street, city,
 * state, zip and country key on separate lines; a database string adds a format name. The address
 * is rendered under the global address display rule. That rule and its country key live in the
 * shared XGlobalStorage, so changing them changes what ToString returns for an address already
 * parsed.
 */
using System.Threading.Tasks;
using Xunit;

namespace MiriVio.Tests
{
    public class AddressTests
    {
        readonly XGlobalStorage m_xgs = Setup.Global(Setup.OutputPath);

        WXAddressObject UsAddress()
        {
            WXAddressObject addr = new WXAddressObject();
            addr.FromKernelString("1 Main St\nSpringfield\nIL\n62701\nus", WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO, true, WRECOG_CharSet.PP_NULL);
            return addr;
        }

        [Fact]
        public void KernelStringShownUnderEachCountryRule()
        {
            WXAddressObject addr = UsAddress();
            Assert.Equal(ADDR_FMT.AF_USA, addr.Fmt);
            // The US layout joins state and zip with a space for display and keeps one part per
            // line, with a trailing line break, for sync. The map query separates state and zip
            // with a comma.
            Assert.Equal("1 Main St, Springfield, IL 62701, United States", addr.ToString());
            Assert.Equal("1 Main St\nSpringfield\nIL\n62701\nUnited States\n", addr.ToSyncString());
            Assert.Equal("1 Main St, Springfield, IL, 62701, United States", addr.toGoogleAddress());
            Assert.Equal("http://maps.google.com/maps?q=%31%20%4D%61%69%6E%20%53%74%2C%20%53%70%72%69%6E%67%66%69%65%6C%64"
                + "%2C%20%49%4C%2C%20%36%32%37%30%31%2C%20%55%6E%69%74%65%64%20%53%74%61%74%65%73", addr.ToGoogleURL());
            Assert.Equal("http://api.map.baidu.com/geocoder?address=%31%20%4D%61%69%6E%20%53%74%2C%20%53%70%72%69%6E%67%66%69%65%6C%64"
                + "%2C%20%49%4C&output=html&src=ADDRMAP", addr.ToBaiduURL());

            m_xgs.AddressDisplay.Rule = COUNTRY_IN_ADDRESS_DISPLAY.CIAD_NOCOUNTRY;
            Assert.Equal("1 Main St, Springfield, IL 62701", addr.ToString());

            // Under the one-country rule the country is hidden only when it matches CountryKey;
            // switching the key to cc_tw brings it back.
            m_xgs.AddressDisplay.Rule = COUNTRY_IN_ADDRESS_DISPLAY.CIAD_ONE_COUNTRY_NOT_DISPLAY;
            m_xgs.AddressDisplay.CountryKey = MLG_COUNTRYCODE.strID.cc_us;
            Assert.Equal("1 Main St, Springfield, IL 62701", addr.ToString());
            m_xgs.AddressDisplay.CountryKey = MLG_COUNTRYCODE.strID.cc_tw;
            Assert.Equal("1 Main St, Springfield, IL, United States", addr.GetAddrStrNoZip());
        }

        [Fact]
        public void ChineseAddressIsTaiwanFormat()
        {
            WXAddressObject addr = new WXAddressObject();
            // The state line is empty. The Taiwan layout runs zip, the country name in the text's
            // language, city and street together without separators, and RegCharSet comes from the
            // last argument.
            addr.FromKernelString("信義路五段7號3樓\n台北市\n\n110\ntw", WRECOG_CharSet.PP_CHARSET_CHINESE_AUTO, false, WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN);
            Assert.Equal(ADDR_FMT.AF_TAIWAN, addr.Fmt);
            Assert.Equal(WRECOG_CharSet.PP_CHARSET_CHINESE_TAIWAN, addr.RegCharSet);
            Assert.Equal("110 台灣台北市信義路五段7號3樓", addr.ToString());
            Assert.Equal("信義路五段7號", addr.GetGoogleStreet());

            addr = new WXAddressObject();
            // Chinese text with only street and city and no country key still gets the Taiwan
            // layout.
            addr.FromKernelString("信義路五段7號\n台北市", WRECOG_CharSet.PP_CHARSET_CHINESE_PRC, false, WRECOG_CharSet.PP_NULL);
            Assert.Equal(ADDR_FMT.AF_TAIWAN, addr.Fmt);
        }

        [Fact]
        public void DatabaseStringKeepsItsFormat()
        {
            WXAddressObject addr = new WXAddressObject();
            // The sixth line names the layout and is taken as it stands, so the European order of
            // zip before city applies.
            addr.FromDBString("Hauptstr. 1\nBerlin\n\n10115\nde\nAF_EUROPE");
            Assert.Equal(ADDR_FMT.AF_EUROPE, addr.Fmt);
            Assert.Equal("Hauptstr. 1, 10115 Berlin, Germany", addr.ToString());

            WXAddressObject copy = new WXAddressObject();
            copy.FromDBString(addr.ToDBString());
            Assert.Equal("Berlin", copy.city);
            Assert.Equal("de", copy.strCountryCode);
            Assert.Equal(ADDR_FMT.AF_EUROPE, copy.Fmt);
            // Running on a pool thread turns a call on empty input that never returns into a
            // failure after five seconds, instead of a stalled run.
            Assert.True(Task.Run(() => copy.FromDBString("")).Wait(5000));
        }

        [Fact]
        public void CountrySetByNameInUILanguageOrLanguageTable()
        {
            WXAddressObject addr = new WXAddressObject();
            addr.Street = "Hauptstr. 1";
            // A name in another language is resolved to its key through the language table, and
            // reading country back gives the UI-language name.
            addr.country = "Deutschland";
            Assert.Equal("de", addr.strCountryCode);
            Assert.Equal("Germany", addr.country);
            Assert.Equal(ADDR_FMT.AF_EUROPE, addr.Fmt);

            addr = new WXAddressObject();
            addr.country = "Japan";
            Assert.Equal("jp", addr.strCountryCode);
            Assert.Equal(WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO, addr.RegCharSet);
        }

        [Fact]
        public void UnknownCountryNameSetsNoCountry()
        {
            WXAddressObject addr = new WXAddressObject();
            addr.Street = "1 Main St";
            // An unknown name sets no key but is kept as typed and shown as the country.
            addr.country = "Atlantis";
            Assert.Null(addr.strCountryCode);
            Assert.Equal("Atlantis", addr.country);
            Assert.Equal("1 Main St, Atlantis", addr.ToString());
        }

        [Fact]
        public void AsianFormatNeedsAsianText()
        {
            WXAddressObject addr = new WXAddressObject();
            // A jp key with Latin text keeps the US layout. The same object parsed again from
            // Japanese text switches to the order zip, country, state, city, street.
            addr.FromKernelString("1-2-3 Ginza\nChuo-ku\nTokyo\n104-0061\njp", WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO, true, WRECOG_CharSet.PP_NULL);
            Assert.Equal(ADDR_FMT.AF_USA, addr.Fmt);

            addr.FromKernelString("銀座1-2-3\n中央区\n東京都\n104-0061\njp", WRECOG_CharSet.PP_CHARSET_JAPANESE, false, WRECOG_CharSet.PP_NULL);
            Assert.Equal(ADDR_FMT.AF_JAPAN, addr.Fmt);
            Assert.Equal("104-0061 日本東京都中央区銀座1-2-3", addr.ToString());
        }
    }
}
