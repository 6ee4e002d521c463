/*
 * Sets up one process-wide XGlobalStorage, builds a name, a mobile phone and an address from four
 * command-line arguments, then prints them along with an overseas form of the number, its
 * extension and a maps URL. The global instance is registered and given its field and English
 * country names before any card object is built. The address and group objects take their display
 * rules and names from it, as the tests show when changing its settings changes their output.
 */
using System;
using WSBUtility;

namespace MiriVio.Example
{
    // Sets the library up the way the application does, builds one card from the command line and prints it.
    // CardExample.exe <first name> <last name> <phone> <address: street, city, state, zip and country key on lines>
    class Program
    {
        static int Main(string[] args)
        {
            // The address must arrive as one argument with its five parts separated by line
            // breaks, so any count other than four ends with exit code 1.
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: CardExample.exe <first name> <last name> <phone> <street\\ncity\\nstate\\nzip\\ncountry key>");
                return 1;
            }

            EnviObj env = new EnviObj();
            env.ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
            XGlobalStorage xgs = new XGlobalStorage(env);
            XGlobalStorage.SetGlobalX(xgs);
            xgs.ProductUICharSet = WCUI_CharSet.ENGLISH;
            xgs.DisplayCard.AddField(MLG_WSBCARDFIELD.strID.Mobile, "Mobile");
            xgs.CountryCode.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_us, "us", "United States");
            xgs.CountryCode.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_tw, "tw", "Taiwan");
            xgs.CountryCode.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_de, "de", "Germany");
            xgs.CountryCode.Add(WCUI_CharSet.ENGLISH, MLG_COUNTRYCODE.strID.cc_jp, "jp", "Japan");
            // Init comes after the extra names are added because, as DisplayCardTests shows,
            // settings only reach the displayed category lists on Init.
            xgs.DisplayCard.Init();

            // -1 leaves the name list without a cap, and GetandInsert(0) then yields its first
            // group to fill.
            WSGroups<WSNameGroup> names = new WSGroups<WSNameGroup>(-1);
            WSNameGroup name = names.GetandInsert(0);
            name.FirstName = args[0];
            name.LastName = args[1];

            WSGroupShare phones = new WSGroupShare(SHARE_GROUP.SG_PHONE, SHARE_GROUP_MAX_COUNT.SGMC_PHONE);
            phones.SetFieldString(WSField.GetFieldID(WCFieldCateID.Mobile, 0), args[2]);

            WXAddressObject address = new WXAddressObject();
            address.FromKernelString(args[3], WRECOG_CharSet.PP_CHARSET_ENGLISH_AUTO, true, WRECOG_CharSet.PP_NULL);

            string strNumber, strExt;
            KernelAddressPhone.GetPhoneNumberExt(args[2], out strNumber, out strExt);
            // An unknown or missing country key yields (strID)0 here, as CountryCodeTests checks.
            MLG_COUNTRYCODE.strID country = XCountryCode.GetIDbyKey(address.strCountryCode);

            Console.WriteLine("Name: " + name.Name);
            Console.WriteLine(phones.ToText().TrimEnd());
            Console.WriteLine("Overseas: " + KernelAddressPhone.GetPhoneNumOverSea(strNumber, country));
            Console.WriteLine("Extension: " + strExt);
            Console.WriteLine("Address: " + address);
            Console.WriteLine("Map: " + address.ToGoogleURL());
            return 0;
        }
    }
}
