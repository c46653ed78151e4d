// Replacement for the maker's shared library Obremex.CommonLib (not to be had): its web request
// helper. The program only creates one and never uses it, so only the constructor is here.
namespace Obremex.CommonLib.Net
{
    public class PIWebRequest
    {
        public PIWebRequest()
        {
        }
    }
}
