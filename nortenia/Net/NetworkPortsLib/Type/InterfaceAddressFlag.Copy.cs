/*
 * Defines combinable 16-bit flags used as the type field of the interface address row struct.
 */
using System;

namespace nortenia.Net.NetworkPortsLib.Type
{
    [Flags]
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
