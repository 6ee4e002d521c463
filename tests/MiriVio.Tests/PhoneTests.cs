/*
 * The phone helpers are checked for splitting off an extension, for adding an international prefix
 * from a country code, and for mapping country codes to calling-country ids. The constructor
 * builds a global storage rooted at the test output folder before each test.
 */
using Xunit;

namespace MiriVio.Tests
{
    public class PhoneTests
    {
        public PhoneTests()
        {
            // xUnit creates a new instance for each test, so every test starts from newly
            // registered names and country codes.
            Setup.Global(Setup.OutputPath);
        }

        [Fact]
        public void OverseasFormAndExtension()
        {
            string strPhone, strExt;
            KernelAddressPhone.GetPhoneNumberExt("02-2345-6789 ext. 12", out strPhone, out strExt);
            Assert.Equal("02-2345-6789", strPhone);
            Assert.Equal("12", strExt);
            Assert.Equal("+886 2-2345-6789", KernelAddressPhone.GetPhoneNumOverSea(strPhone, MLG_COUNTRYCODE.strID.cc_tw));
            Assert.Equal(KernelAddressPhone.CALLPHONE_COUNTRYID.JP, KernelAddressPhone.CountryCodeToCallPhoneCountryID(MLG_COUNTRYCODE.strID.cc_jp));
            Assert.Equal(53, KernelAddressPhone.GetCallPhoneCountryIDCount());
            string[] rCountry = KernelAddressPhone.GetCallPhoneCountryID();
            Assert.Equal("TW", rCountry[0]);
            // With 53 entries, index 52 is the last one.
            Assert.Equal("LT", rCountry[52]);
        }

        [Fact]
        public void NumbersWithoutExtensionCodeOrCountry()
        {
            string strPhone, strExt;
            KernelAddressPhone.GetPhoneNumberExt("02-2345-6789", out strPhone, out strExt);
            Assert.Equal("02-2345-6789", strPhone);
            Assert.Equal("", strExt);
            // A number that already starts with a plus sign is expected to come back unchanged,
            // and an empty one yields null.
            Assert.Equal("+49 30 1234", KernelAddressPhone.GetPhoneNumOverSea("+49 30 1234", MLG_COUNTRYCODE.strID.cc_tw));
            Assert.Null(KernelAddressPhone.GetPhoneNumOverSea("", MLG_COUNTRYCODE.strID.cc_tw));
            Assert.Null(KernelAddressPhone.CountryCodeToCallPhoneCountryID(MLG_COUNTRYCODE.strID.cc_zw));
            Assert.Equal("02-2345-6789", KernelAddressPhone.GetPhoneNumOverSea("02-2345-6789", MLG_COUNTRYCODE.strID.cc_zw));
            Assert.Equal("02-2345-6789", KernelAddressPhone.GetPhoneNumOverSea("02-2345-6789", 0));
        }
    }
}
