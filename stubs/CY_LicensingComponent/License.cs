// Stand-in for the dongle licence component (CY_LicensingComponent). There is no dongle here, so the
// check always answers "No key"; no key, setting or date makes it pass.
namespace CY_LicensingComponent
{
    public class License
    {
        public string CheckLicense(string productLine)
        {
            return "No key";
        }
    }
}
