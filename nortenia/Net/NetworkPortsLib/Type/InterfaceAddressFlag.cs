/*
 * Bit flags for the 16-bit wType field of an address table row; one row can carry several, so test
 * them with bitwise AND.
 */
using System;

namespace nortenia.Net.NetworkPortsLib.Type
{
    /// <summary>
    /// http://www.winpcap.org/pipermail/winpcap-users/2011-May/004170.html
    /// </summary>
    public enum InterfaceAddressFlag : short
    {
        Primary = 0x0001,
        Unk1 = 0x0002,
        Dynamic = 0x0004,
        Disconnected = 0x0008,
        Unk2 = 0x0010,
        Unk3 = 0x0020,
        Deleted = 0x0040,
        Transient = 0x0080
    }
}
