using System;

namespace TalviVel
{
    /// <summary>
    /// One scanned network entry; the constructor stores its arguments as given, so the MAC array
    /// is shared with the caller.
    /// </summary>
    public class ApInfo
    {
        public int ItemIndex { get; set; }      //SSID 로 구분된 WLAN 의 Index
        public string ItemSsid { get; set; }    //WLAN 의 SSID
        public Wlan.WlanAvailableNetwork ItemValue { get; set; }    //해당 SSID 의 AP 정보
        public byte[] ItemMac { get; set; }     //해당 SSID 의 AP mac

        public ApInfo(int nIndex, string sSsid, Wlan.WlanAvailableNetwork anObject, byte[] byteMac)
        {
            ItemIndex = nIndex;
            ItemSsid = sSsid;
            ItemValue = anObject;
            ItemMac = byteMac;
        }
    }
}
