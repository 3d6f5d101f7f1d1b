using System;

namespace IxroVo
{
    #region BelongingsManagerManaged
    /// <summary>
    /// Belongings manager wrapper for managed cpp; the player keeps one per login.
    /// </summary>
    public sealed class BelongingsManagerManaged
    {
    }
    #endregion

    #region BelongingsRecordManaged
    /// <summary>
    /// One receiver the player can log in to: its name, the owner ID and password sent with the
    /// login, its attributes and its version.
    /// </summary>
    public sealed class BelongingsRecordManaged
    {
        public String m_Name;
        public String m_OwnerID;
        public String m_Password;
        public Int32 m_Attr;
        public Int32 m_MajorVersion;
        public Int32 m_MinorVersion;

        public bool IsVersionGreaterThan_EqualTo(Int32 Major, Int32 Minor)
        {
            return m_MajorVersion > Major || (m_MajorVersion == Major && m_MinorVersion >= Minor);
        }
    }
    #endregion
}
