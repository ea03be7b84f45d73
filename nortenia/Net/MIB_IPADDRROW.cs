/*
 * Declares a sequential-layout record for interop marshaling: an address, an index, a mask, a
 * broadcast address, a reassembly size and 16-bit type flags.
 */
using System.Runtime.InteropServices;
using nortenia.Net.NetworkPortsLib.Type;

namespace nortenia.Net
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct MIB_IPADDRROW
    {
        public uint dwAddr;
        public int dwIndex;
        public uint dwMask;
        public uint dwBCastAddr;
        public int dwReasmSize;
        public short unused1;
        // Followed by 16 bit value for flags or'ed together

        public InterfaceAddressFlag wType;
    }
}
