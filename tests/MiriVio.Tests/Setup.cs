/*
 * Each call makes a new storage from an environment holding the program path and registers it
 * globally. It then fills in card field labels and country codes, and initialises the display card
 * last. Every country code gets an English name, and Taiwan and Japan also get names for their own
 * UI character sets.
 */
using System.IO;
using WSBUtility;

namespace MiriVio.Tests
{
    // sets the library up the way the application does: one global storage with English names
    static class Setup
    {
        /// <summary>
        /// The path defaults to empty, and PhoneTests passes OutputPath instead.
        /// </summary>
        public static XGlobalStorage Global(string strProgramPath = "")
        {
            EnviObj env = new EnviObj();
            env.ProgramPath = strProgramPath;
            XGlobalStorage xgs = new XGlobalStorage(env);
            // The storage is registered before it is filled in, so code that reaches it through
            // the global instance sees the same object the calls below change.
            XGlobalStorage.SetGlobalX(xgs);
            xgs.ProductUICharSet = WCUI_CharSet.ENGLISH;

            WDisplayCard dc = xgs.DisplayCard;
            dc.AddField(MLG_WSBCARDFIELD.strID.Name, "Name");
            dc.AddField(MLG_WSBCARDFIELD.strID.Company, "Company");
            dc.AddField(MLG_WSBCARDFIELD.strID.Department, "Department");
            dc.AddField(MLG_WSBCARDFIELD.strID.Position, "Position");
            dc.AddField(MLG_WSBCARDFIELD.strID.Office_TEL, "Office Phone");
            dc.AddField(MLG_WSBCARDFIELD.strID.Mobile, "Mobile");
            dc.AddField(MLG_WSBCARDFIELD.strID.CategoryID, "Category");
            dc.AddField(MLG_WSBCARDFIELD.strID.User_Define, "User");
            dc.AddField(MLG_WSBCARDFIELD.strID.User_Custom_Content, "Custom");

            XCountryCode cc = xgs.CountryCode;
            cc.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_us, "us", "United States");
            cc.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_tw, "tw", "Taiwan");
            cc.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_jp, "jp", "Japan");
            cc.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_de, "de", "Germany");
            cc.Add(WCUI_CharSet.CHINESE_TC, MLG_COUNTRYCODE.strID.cc_tw, "tw", "台灣");
            cc.Add(WCUI_CharSet.JAPANESE, MLG_COUNTRYCODE.strID.cc_jp, "jp", "日本");

            // Init runs only after every field label and country code has been added.
            dc.Init();
            return xgs;
        }

        // the folder of the test assembly, where the language table and the native libraries stand
        public static string OutputPath
        {
            get
            {
                // A trailing separator is appended so callers can put file names directly after
                // it.
                return Path.GetDirectoryName(typeof(Setup).Assembly.Location) + Path.DirectorySeparatorChar;
            }
        }
    }
}
