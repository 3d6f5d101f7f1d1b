/*
 * Wraps one receiver: its player, its playback controller, the record of the current login and the
 * state of its feature. The first instance constructed becomes the default; InitWindow.Main makes
 * that one before its loop, so row 0 and both panels share it. Feature commands go to the peer
 * asynchronously. FeatureStatus changes only when the peer's return carries ReturnCode 0, and it
 * then takes the state sent along as user data. Login keeps the record only on success, and Logout
 * clears it.
 */
using System;
using System.Collections.Generic;
using IxroVo;

namespace NSSModel
{
    /// <summary>
    /// One receiver: its player and playback controller, the login record and the state of its
    /// feature. The first server made is the default one.
    /// </summary>
    public class NSSServer
    {
        /// <summary>
        /// Set by the first constructor call and never replaced, so later servers are never the
        /// default.
        /// </summary>
        private static NSSServer g_DefaultServer;
        private PMPlayerManaged m_Player;
        private PMPBCManaged m_PlaybackController;
        private BelongingsRecordManaged m_LoginRecord;

        /// <summary>
        /// A FeatureState value; it moves when the peer accepts a feature command.
        /// </summary>
        public int FeatureStatus = (int)FeatureState.kNSSServer_FeatureState_None;
        /// <summary>
        /// Not read or written by this class.
        /// </summary>
        public bool isRxControlBackChannel;

        public NSSServer()
        {
            m_Player = new PMPlayerManaged();
            // Each server gets its own playback controller, made from its own player.
            m_PlaybackController = m_Player.CreatePlaybackController();
            if (g_DefaultServer == null)
                g_DefaultServer = this;
        }

        public static NSSServer GetDefaultNSSServer()
        {
            return g_DefaultServer;
        }

        public PMPlayerManaged Player
        {
            get { return m_Player; }
        }

        public PMPBCManaged PlaybackController
        {
            get { return m_PlaybackController; }
        }

        public BelongingsRecordManaged GetCurrentLoginRecord()
        {
            return m_LoginRecord;
        }

        public PMPlayerError Login(BelongingsRecordManaged record)
        {
            // A failed login leaves any earlier record in place.
            PMPlayerError error = m_Player.Login(record);
            if (error == PMPlayerError.NoError)
                m_LoginRecord = record;
            return error;
        }

        public void Logout()
        {
            m_Player.Logout();
            // The record is cleared whatever the native logout does, so the AirView check in the
            // admin panel sees no login.
            m_LoginRecord = null;
        }

        public int StartFeature(NSSFeature feature, Dictionary<string, object> config)
        {
            // A copy, so the caller's config is left unchanged; the feature ID replaces any value
            // the config gave for that key.
            Dictionary<string, object> args = new Dictionary<string, object>(config);
            args[NSSConstants.CMD_StartFeatureRequest_ARG__FeatureID] = feature.FeatureID;
            return IssueFeatureCommand(NSSConstants.CMD_StartFeatureRequest, args, FeatureState.kNSSServer_FeatureState_Running);
        }

        public int SuspendFeature(NSSFeature feature)
        {
            // The state moves to Suspend only once the peer accepts; until then FeatureStatus
            // keeps the old value.
            return IssueFeatureCommand(NSSConstants.CMD_SuspendFeature, FeatureArgs(NSSConstants.CMD_SuspendFeature_ARG_FeatureID, feature), FeatureState.kNSSServer_FeatureState_Suspend);
        }

        public int ResumeFeature(NSSFeature feature)
        {
            return IssueFeatureCommand(NSSConstants.CMD_ResumeFeature, FeatureArgs(NSSConstants.CMD_ResumeFeature_ARG_FeatureID, feature), FeatureState.kNSSServer_FeatureState_Running);
        }

        public int StopFeature(NSSFeature feature)
        {
            // An accepted stop moves the state to None, not Completed, so the admin panel's stop
            // button reads it as inactive.
            return IssueFeatureCommand(NSSConstants.CMD_StopFeature, FeatureArgs(NSSConstants.CMD_StopFeature_ARG_FeatureID, feature), FeatureState.kNSSServer_FeatureState_None);
        }

        private static Dictionary<string, object> FeatureArgs(string key, NSSFeature feature)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args[key] = feature.FeatureID;
            return args;
        }

        /// <summary>
        /// Returns 0 when issued; the state the feature moves to rides along as the user data.
        /// </summary>
        private int IssueFeatureCommand(string cmdName, Dictionary<string, object> args, FeatureState done)
        {
            // A start issued successfully returns 0 while FeatureStatus is still 5; when the peer
            // returns code 0, it becomes 2.
            return m_PlaybackController.IssueCommand2Peer(cmdName, args, FeatureCommand_Return, 0u, done) ? 0 : -1;
        }

        private void FeatureCommand_Return(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            // A nonzero ReturnCode leaves FeatureStatus unchanged; the target state is read back
            // from the UserData slot.
            if (Convert.ToInt32(OutData[NSSConstants.ReturnCode]) == 0)
                FeatureStatus = (int)(FeatureState)InData["UserData"];
        }
    }
}
