namespace IxroVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    #region Namespace Alias
    using PropertyMap = System.Collections.Generic.Dictionary<string,object>;
    #endregion


    #region Notification Callback Function Define(Delegate, input only.)
    /// <summary>
    ///  Notification Callback Function Define(Delegate, input only.)
    /// </summary>
    /// <param name="p">a dictionary for passing that object</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void NotificationHandler([In] PropertyMap p);
    #endregion
}
