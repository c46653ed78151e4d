using System;

namespace Obremex.Gather
{
    /// <summary>
    /// A task the user asked for, carried in transfer messages.
    /// </summary>
    public class UserRequest
    {
    }
    public enum DTStatus
    {
    }
    public enum DTCmd
    {
    }
    public enum FlowCmd
    {
    }
    public enum TransferCmd
    {
    }
    public static class Log
    {
        /// <summary>
        /// Writes the error to the debug log of Obremex.CommonLib.App.Global.
        /// </summary>
        public static void OutputException(Exception ex)
        {
            Obremex.CommonLib.App.Global.logs.AddDebug(ex.ToString(), true);
        }
    }
}
