using IxroVo;

namespace NSSModel
{
    /// <summary>
    /// One receiver of the multicast list: its server, login record and feature.
    /// </summary>
    public class nSSServerRecord
    {
        public NSSServer m_Server;
        public BelongingsRecordManaged m_Record;
        public NSSFeature m_Feature;
    }
}
