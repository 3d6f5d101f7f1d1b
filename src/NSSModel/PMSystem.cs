/*
 * Sends debug text to the System.Diagnostics trace listeners; OutputDebugMessage_F passes its
 * message straight to OutputDebugMessage.
 */
using System.Diagnostics;

namespace NSSModel
{
    /// <summary>
    /// Debug trace of the program.
    /// </summary>
    public static class PMSystem
    {
        public static void OutputDebugMessage(string message)
        {
            Trace.WriteLine(message);
        }

        public static void OutputDebugMessage_F(string message)
        {
            OutputDebugMessage(message);
        }
    }
}
