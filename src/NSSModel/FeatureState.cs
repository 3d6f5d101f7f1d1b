namespace NSSModel
{
    /// <summary>
    /// States of a server's feature, as NSSServer.FeatureStatus holds them.
    /// </summary>
    public enum FeatureState
    {
        kNSSServer_FeatureState_Init = 0,
        kNSSServer_FeatureState_Preparing = 1,
        kNSSServer_FeatureState_Running = 2,
        kNSSServer_FeatureState_Suspend = 3,
        kNSSServer_FeatureState_Stopping = 4,
        kNSSServer_FeatureState_None = 5,
        kNSSServer_FeatureState_Completed = 6
    }
}
