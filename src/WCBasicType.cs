/*
 * Enumerations shared across the program: the parts of an address, the account labels a contact
 * can carry, the fixed special categories grouped by prefix into local, Google, personal and
 * upload trees, and the applications that contacts are read from or written to. No member is given
 * a value, so each member's number is its position counted from zero, and inserting a member
 * renumbers every later one.
 */
namespace WCBasicType
{
    public enum AddrID
    {
        ADDR_STREET,
        ADDR_CITY,
        ADDR_STATE,
        ADDR_ZIP,
        ADDR_COUNTRY,
        ADDR_DISTRICT
    }

    public enum WCLabelID
    {
        LABEL_LOCAL,
        LABEL_GOOGLE,
        LABEL_OUTLOOK,
        LABEL_ACT,
        LABEL_PERSON
    }

    public enum WCSpecCate
    {
        SPCATE_EMPTY,
        SPCATE_LOCAL_ROOT,
        SPCATE_LOCAL_UNFILED,
        SPCATE_LOCAL_RECYCLEBIN,
        SPCATE_LOCAL_FRIEND,
        SPCATE_LOCAL_FAMILY,
        SPCATE_LOCAL_COWORKER,
        SPCATE_LOCAL_MYCONTACT,
        SPCATE_LOCAL_STARREDINANDROID,
        SPCATE_GOOGLE_ROOT,
        SPCATE_GOOGLE_OTHER,
        SPCATE_GOOGLE_RECYCLE,
        SPCATE_GOOGLE_MYCONTACT,
        SPCATE_GOOGLE_FRIEND,
        SPCATE_GOOGLE_FAMILY,
        SPCATE_GOOGLE_COWORKER,
        SPCATE_PERSONAL_ROOT,
        SPCATE_UPLOAD_ROOT,
        SPCATE_UPLOAD_UNUPLOAD
    }

    // upper-cased, a name gives the PIM_<NAME>_FULLNAME / _SHORTNAME of MLG_WSBCARDFIELD
    public enum APPID
    {
        Outlook,
        Google,
        WCXF,
        Image,
        Text,
        OutlookExpress,
        WindowsContact,
        ACT,
        LotusNote,
        Excel,
        Access,
        CSV,
        VCard,
        SaleForce,
        SaleForceLead,
        WCF,
        DBank,
        Dropbox
    }
}
