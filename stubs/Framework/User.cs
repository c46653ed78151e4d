// Stand-in for the vendor's web service behind Obremex.Framework (sign-in, licence, product info,
// notices; not to be had): plain, no real service. It makes no network call and answers nothing, so
// no sign-in, licence or activation is ever granted and the program stays a trial.
namespace Obremex.Framework.WebServiceCaller
{
    public class User
    {
        public static readonly User Instance = new User();

        User()
        {
        }

        /// <summary>
        /// Would send data (e.g. "BizCode=Login&amp;...") for the product to the service. No call
        /// is made and the answer is always "". The meaning of the first and last arguments is
        /// not known here; they are not used.
        /// </summary>
        public string WSCall(bool option, string productCode, string data, string extra)
        {
            return "";
        }

        /// <summary>
        /// Nobody is signed in with this service; the answer is always "".
        /// </summary>
        public string Logout(string token)
        {
            return "";
        }

        /// <summary>
        /// Nothing is fetched, so nothing is cached and there is nothing to clear.
        /// </summary>
        public void ClearCache()
        {
        }

        /// <summary>
        /// No licence is granted: always false.
        /// </summary>
        public bool UpdateLicenseCode(string productCode, string kind, string oemNumber)
        {
            return false;
        }
    }
}
