/*
 * Pairs a country code with its name, both set only by the constructor; ToString returns the name,
 * so formatting the object shows the name rather than the code.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class CountryInfo
    {
        public CountryInfo(string countryCode, string countryName)
        {
            this.CountryName = countryName;
            this.CountryCode = countryCode;
        }

        public string CountryCode { get; private set; }

        public string CountryName { get; private set; }

        public override string ToString()
        {
            return this.CountryName;
        }
    }
}
