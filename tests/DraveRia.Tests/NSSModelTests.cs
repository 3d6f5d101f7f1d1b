/*
 * Drives NSSServer and PBCCommandAssistant against NativeMethods. It reads the last entry of the
 * shared PeerCommands list to see which command each call sent and with which arguments.
 */
using System.Collections.Generic;
using IxroVo;
using NSSModel;
using Xunit;

namespace DraveRia.Tests
{
    public class NSSModelTests
    {
        /// <summary>
        /// Each issue appends, so the newest command is last; with an empty list the index -1
        /// throws.
        /// </summary>
        static KeyValuePair<string, Dictionary<string, object>> LastPeerCommand()
        {
            return NativeMethods.PeerCommands[NativeMethods.PeerCommands.Count - 1];
        }

        [Fact]
        public void ReceiverControl_LogsIn_AndMovesTheFeatureThroughItsStates()
        {
            NSSServer server = new NSSServer();
            NSSScreenMirror mirror = new NSSScreenMirror(server);
            BelongingsRecordManaged record = new BelongingsRecordManaged { m_Name = "Rx", m_MajorVersion = 1 };

            // Login returns NoError and keeps the given record as the current login, while no
            // feature is running yet.
            Assert.Equal(PMPlayerError.NoError, server.Login(record));
            Assert.Same(record, server.GetCurrentLoginRecord());
            Assert.Equal((int)FeatureState.kNSSServer_FeatureState_None, server.FeatureStatus);

            // The config StartMirror builds for a receiver at version 1.0 or later.
            Dictionary<string, object> config = new Dictionary<string, object> {
                { "EnableUSBBackChannel", true }, { "EnableRemoteCursor", false }, { "Force", true } };
            // StartFeature returns 0 and sends CMD_StartFeatureRequest carrying the feature ID and
            // every config entry; the status then reads 2.
            Assert.Equal(0, server.StartFeature(mirror, config));
            Assert.Equal(NSSConstants.CMD_StartFeatureRequest, LastPeerCommand().Key);
            Assert.Equal(mirror.FeatureID, LastPeerCommand().Value[NSSConstants.CMD_StartFeatureRequest_ARG__FeatureID]);
            Assert.Equal(true, LastPeerCommand().Value["EnableUSBBackChannel"]);
            Assert.Equal(false, LastPeerCommand().Value["EnableRemoteCursor"]);
            Assert.Equal(true, LastPeerCommand().Value["Force"]);
            Assert.Equal(2, server.FeatureStatus);

            // Suspend and resume each send their own command and move the status from 2 to 3 and
            // back to 2.
            Assert.Equal(0, server.SuspendFeature(mirror));
            Assert.Equal(NSSConstants.CMD_SuspendFeature, LastPeerCommand().Key);
            Assert.Equal(3, server.FeatureStatus);

            Assert.Equal(0, server.ResumeFeature(mirror));
            Assert.Equal(NSSConstants.CMD_ResumeFeature, LastPeerCommand().Key);
            Assert.Equal(2, server.FeatureStatus);

            // Stopping sends the feature ID under the StopFeature key and leaves status 5.
            Assert.Equal(0, server.StopFeature(mirror));
            Assert.Equal(NSSConstants.CMD_StopFeature, LastPeerCommand().Key);
            Assert.Equal(mirror.FeatureID, LastPeerCommand().Value[NSSConstants.CMD_StopFeature_ARG_FeatureID]);
            Assert.Equal(5, server.FeatureStatus);

            server.Logout();
            Assert.Null(server.GetCurrentLoginRecord());
        }

        [Fact]
        public void AnsweringAMirrorRequest_ReachesThePeerWithTheErrorCode()
        {
            NSSServer server = new NSSServer();
            Dictionary<string, object> answer = new Dictionary<string, object> { { "ErrorCode", 1 } };

            // IssueTo gives 0 because the controller's IssueCommand2Peer succeeds, and the
            // answer's ErrorCode of 1 reaches the peer unchanged.
            Assert.Equal(0, new PBCCommandAssistant().IssueTo(server.PlaybackController, NSSConstants.CMD_ResponseMirrorPermission, answer));
            Assert.Equal(NSSConstants.CMD_ResponseMirrorPermission, LastPeerCommand().Key);
            Assert.Equal(1, LastPeerCommand().Value["ErrorCode"]);
        }
    }
}
