using System;

namespace IxroVo
{
    #region PMJobManaged
    /// <summary>
    /// A job the native job runner hands to the GUI through IPMJobDelegate.OnNewJob.
    /// </summary>
    public sealed class PMJobManaged
    {
    }
    #endregion
}
