// Stand-in for the receiver box behind the native PM engine (not available here). It records
// each command issued to the peer and answers it with ErrorCode 0, accepts logins, gives an
// attached extended display a device name and the next target id, and hands a job to the job
// delegates attached to runners, as the receiver does when it asks for something.
namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public static unsafe partial class NativeMethods
    {
        static readonly List<IntPtr> s_Runners = new List<IntPtr>();

        /// <summary>
        /// Every command issued to the peer, in order: name and arguments.
        /// </summary>
        public static readonly List<KeyValuePair<string, Dictionary<string, Object>>> PeerCommands = new List<KeyValuePair<string, Dictionary<string, Object>>>();

        public static bool IssueCommand2Peer(PMPBCWin_Export* pbc, String CommandName, Dictionary<string, Object> InData, PBCReturnCallManaged ReturnCall, UInt32 ExchangeID)
        {
            Dictionary<string, Object> args = new Dictionary<string, Object>(InData ?? new Dictionary<string, Object>());
            lock (s_Lock) PeerCommands.Add(new KeyValuePair<string, Dictionary<string, Object>>(CommandName, args));
            Dictionary<string, Object> answer = new Dictionary<string, Object>();
            answer[NSSConstants.ReturnCode] = 0;
            ReturnCall.raise_ListenerEvent(new Dictionary<string, Object>(args), answer);
            return true;
        }

        public static void SetJobDelegate(PMJobRunner_Export* runner, PMJobDelegateWrapper* w)
        {
            runner->m_pDelegate = w;
            lock (s_Lock)
            {
                if (!s_Runners.Contains((IntPtr)runner))
                    s_Runners.Add((IntPtr)runner);
            }
        }

        /// <summary>
        /// The receiver asks for a job: each runner with an attached delegate hands it on. Returns
        /// whether a delegate took it.
        /// </summary>
        public static bool PushJob(String JobName)
        {
            List<IntPtr> runners;
            lock (s_Lock) runners = new List<IntPtr>(s_Runners);
            bool taken = false;
            foreach (IntPtr p in runners)
            {
                PMJobDelegateWrapper* w = ((PMJobRunner_Export*)p)->m_pDelegate;
                if (w == null)
                    continue;
                PMJobDelegateManaged d = (PMJobDelegateManaged)GCHandle.FromIntPtr(w->m_Handle).Target;
                taken |= d.OnNewJob(JobName, new PMJobManaged());
            }
            return taken;
        }

        public static int PlayerLogin(PMPlayerWin_Export* player, String Name, String OwnerID, String Password)
        {
            player->m_LoggedIn = 1;
            return 0;
        }

        public static void PlayerLogout(PMPlayerWin_Export* player)
        {
            player->m_LoggedIn = 0;
        }

        public static void SetMirrorArea(PMPlayerWin_Export* player, int x, int y, int width, int height)
        {
            player->m_AreaX = x;
            player->m_AreaY = y;
            player->m_AreaWidth = width;
            player->m_AreaHeight = height;
        }

        public static int AttachExtendedDisplay(ExtendedDisplayControllerWin_Export* controller)
        {
            lock (s_Lock) return ++controller->m_AttachedTargetID;
        }

        public static int GetAttachedTargetID(ExtendedDisplayControllerWin_Export* controller)
        {
            return controller->m_AttachedTargetID;
        }

        public static String GetAttachedDeviceName(ExtendedDisplayControllerWin_Export* controller)
        {
            return controller->m_AttachedTargetID == 0 ? "" : "\\\\.\\DISPLAY" + (controller->m_AttachedTargetID + 1);
        }
    }
}
