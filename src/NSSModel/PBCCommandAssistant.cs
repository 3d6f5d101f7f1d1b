using System.Collections.Generic;
using IxroVo;

namespace NSSModel
{
    /// <summary>
    /// Issues a command to the peer of a playback controller.
    /// </summary>
    public class PBCCommandAssistant
    {
        /// <summary>
        /// Returns 0 when the command is issued, -1 when not.
        /// </summary>
        public int IssueTo(PMPBCManaged pbc, string cmdName, Dictionary<string, object> args)
        {
            return pbc.IssueCommand2Peer(cmdName, args, null, 0u) ? 0 : -1;
        }
    }
}
