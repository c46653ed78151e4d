// Replacement for Windows' MSScriptControl COM engine (msscript.ocx, not on this system): it hands
// the JavaScript to the Jint interpreter.
using Jint;

namespace MSScriptControl
{
    public interface ScriptControl
    {
        bool UseSafeSubset { get; set; }
        string Language { get; set; }
        void AddCode(string code);
        object Run(string procedureName, ref object[] parameters);
    }

    /// <summary>
    /// Jint gives scripts no access to files or programs, so the safe subset always holds.
    /// </summary>
    public class ScriptControlClass : ScriptControl
    {
        readonly Engine engine = new Engine();

        public bool UseSafeSubset { get; set; }
        public string Language { get; set; }

        public void AddCode(string code)
        {
            engine.Execute(code);
        }

        public object Run(string procedureName, ref object[] parameters)
        {
            return engine.Invoke(procedureName, parameters).ToObject();
        }
    }
}
