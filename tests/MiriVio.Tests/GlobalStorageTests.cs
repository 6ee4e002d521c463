/*
 * Checks the defaults of a new XGlobalStorage and that SetGlobalX makes it the instance GetGlobalX
 * returns.
 */
using WSBUtility;
using Xunit;

namespace MiriVio.Tests
{
    public class GlobalStorageTests
    {
        [Fact]
        public void CreatedWithDefaultSettingsAndMadeGlobal()
        {
            EnviObj env = new EnviObj();
            // WSLog.WriteLog just prepends ProgramPath, so an empty path makes it write WSLog.txt
            // relative to the current directory.
            env.ProgramPath = "";
            XGlobalStorage xgs = new XGlobalStorage(env);
            XGlobalStorage.SetGlobalX(xgs);

            Assert.Same(xgs, XGlobalStorage.GetGlobalX());
            Assert.Same(env, xgs.EnvirObj);
            Assert.Equal(XGlobalStorage.NAME_ARRAY.NA_LF, xgs.AsiaFullNameArray);
            Assert.Equal(XGlobalStorage.NAME_ARRAY.NA_FL, xgs.unAsiaFullNameArray);
            Assert.Equal(COUNTRY_IN_ADDRESS_DISPLAY.CIAD_WITH_COUNTRY, xgs.AddressDisplay.Rule);
            Assert.False(xgs.IsDisplayIndependZipCode);
            Assert.Equal(XGlobalStorage.AddressSearchKernel.ASK_AUTO, xgs.CurrentAddressSearchKernel);
            Assert.Empty(xgs.vLocalCategoryX);
            Assert.NotNull(xgs.CountryCode);
            Assert.NotNull(xgs.DisplayCard);
        }

        [Fact]
        public void CountryKeyByLanguageTable()
        {
            // Language-table lookups use the storage built with Setup.OutputPath, and an unknown
            // name gives null.
            XGlobalStorage xgs = Setup.Global(Setup.OutputPath);
            Assert.Equal("de", xgs.GetCountryIDByLanguageTable("Deutschland"));
            Assert.Null(xgs.GetCountryIDByLanguageTable("Atlantis"));
        }
    }
}
