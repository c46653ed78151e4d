// Replacement for the maker's shared library Obremex.CommonLib (not to be had): a C# script. The
// program only creates one (the main window's test button) and runs nothing with it, so this holds
// no script and does nothing.
namespace Obremex.CommonLib.App
{
    public class CSharpScript
    {
        public CSharpScript()
        {
        }
    }
}
