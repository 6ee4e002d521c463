/*
 * Holds one country entry: its localized name, two-letter key and enum ID. ToString returns the
 * name alone.
 */
namespace MiriVio
{
    #region some control's data cell

    public class XCountryCodeCell
    {
        public string Country
        {
            set;
            get;
        }

        public string Key
        {
            set;
            get;
        }

        public MLG_COUNTRYCODE.strID ID
        {
            set;
            get;
        }

        public override string ToString()
        {
            return Country;
        }
    }
    #endregion
}
