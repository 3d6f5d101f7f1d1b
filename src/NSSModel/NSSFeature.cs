namespace NSSModel
{
    /// <summary>
    /// A feature the receiver can run; FeatureID names it in the feature commands.
    /// </summary>
    public class NSSFeature
    {
        public string FeatureID;

        public NSSFeature(string featureID)
        {
            FeatureID = featureID;
        }
    }

    /// <summary>
    /// The screen mirror feature: the mode, the extended display it mirrors to and the area.
    /// </summary>
    public class NSSScreenMirror : NSSFeature
    {
        public enum MirrorMode
        {
            kSM_MirrorMode = 0,
            kSM_ExtendedMode = 1
        }

        public MirrorMode CurrentMode = MirrorMode.kSM_MirrorMode;
        public string ExtendedDisplayName = "";
        private NSSServer m_Server;

        public NSSScreenMirror(NSSServer server) : base("ScreenMirror")
        {
            m_Server = server;
        }

        /// <summary>
        /// Hands the area to mirror, in screen pixels, to the engine.
        /// </summary>
        public void ChangeMirrorArea(int x, int y, int width, int height)
        {
            m_Server.Player.SetMirrorArea(x, y, width, height);
        }
    }
}
