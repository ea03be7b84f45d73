/*
 * Finds local IPv4 addresses by reading the Windows IP address table through GetIpAddrTable and
 * caching each row as an InterfaceIPEntry in a static list. GetLocalIP builds a prefix from the
 * remote address and returns the first cached interface address that starts with it. The table is
 * read only while the cache is empty, and failures are swallowed, giving an empty string or list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using nortenia.Net.NetworkPortsLib.Type;
using InterfaceAddressFlag = nortenia.Net.NetworkPortsLib.Type.InterfaceAddressFlag;


namespace nortenia.Net
{
    /// <summary>
    /// Structs IP
    /// </summary>

    internal struct MIB_IPADDRROW
    {
        /// <summary>
        /// Field order and sizes must match the native row, because PtrToStructure fills them in
        /// declaration order; a reordered or added field shifts every value after it.
        /// </summary>
        public uint dwAddr;
        public int dwIndex;
        public uint dwMask;
        public uint dwBCastAddr;
        public int dwReasmSize;
        /// <summary>
        /// Fills the two bytes before wType so the flag field lands at its native offset.
        /// </summary>
        public short unused1;
        public InterfaceAddressFlag wType;
    }

    /// <summary>
    /// http://www.winpcap.org/pipermail/winpcap-users/2011-May/004170.html
    /// </summary>
    public static class Infos
    {
        /// <summary>
        /// Returned as is to every caller, so changing the returned list changes the cache.
        /// </summary>
        static readonly List<InterfaceIPEntry> InterfacesIPs = new List<InterfaceIPEntry>();
        [DllImport("IPHLPAPI.DLL", EntryPoint = "GetIpAddrTable", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, bool bOrder);

        public static string GetLocalIP(string remoteIP)
        {
            try
            {
                Regex rx = new Regex(
                   @"(\d){1,3}", RegexOptions.Singleline);

                var mask = string.Empty;

                var max = 1;
                foreach (Match match in rx.Matches(remoteIP))
                {
                    mask += match.Value + ".";
                    max++;
                    if (max == 4) break;
                }

                var item = GetInterfaceIPEntryFromMask(mask);
                if (item != null)
                    return item.Address.ToString();
            }
            catch (Exception)
            {

            }
            return string.Empty;

        }

        private static InterfaceIPEntry GetInterfaceIPEntryFromMask(string startwith)
        {
            // Entries with index 1 or lower are left out, and among matches the lowest remaining
            // index wins.
            var list = GetInterfacesIP().OrderBy(c => c.Index).Where(b => b.Index > 1).ToList();
            if (!string.IsNullOrEmpty(startwith))
                if (list.Count() > 0)
                    list.First();

            foreach (var item in list)
            {
                if (item.Address.ToString().StartsWith(startwith, true, CultureInfo.CurrentCulture))
                {
                    return item;
                }
            }
            return null;
        }

        // One caller at a time fills the shared cache.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static List<InterfaceIPEntry> GetInterfacesIP()
        {
            if (InterfacesIPs.Count() > 0) return InterfacesIPs;
            IntPtr buffer = IntPtr.Zero;
            Int32 resultGetinformation = 0;
            int iNbStructures = 0;
            // With no buffer the API only writes the needed size into iNbStructures, which holds a
            // byte count, not a row count.
            resultGetinformation = GetIpAddrTable(IntPtr.Zero, ref iNbStructures, true);
            try
            {

                buffer = Marshal.AllocHGlobal(iNbStructures);
                resultGetinformation = GetIpAddrTable(buffer, ref iNbStructures, true);

                // On failure nothing is added, so the cache stays empty and the next call tries
                // again.
                if (resultGetinformation == 0)
                {
                    // The table starts with a 32-bit row count and the rows follow it, hence the
                    // 4-byte offset.
                    Int32 structCount = Marshal.ReadInt32(buffer);
                    IntPtr lpTableRow = new IntPtr(buffer.ToInt64() + 4);
                    for (int i = 0; i <= structCount - 1; i++)
                    {
                        var ipaddrrow = (MIB_IPADDRROW)Marshal.PtrToStructure(lpTableRow, typeof(MIB_IPADDRROW));
                        InterfacesIPs.Add(new InterfaceIPEntry(ipaddrrow.dwIndex, ipaddrrow.dwAddr, ipaddrrow.dwMask, ipaddrrow.wType, ipaddrrow.dwReasmSize));
                        lpTableRow = new IntPtr(lpTableRow.ToInt64() + Marshal.SizeOf(typeof(MIB_IPADDRROW)));
                    }

                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Also reached when the second call fails; freeing IntPtr.Zero does nothing.
                Marshal.FreeHGlobal(buffer);
            }
            return InterfacesIPs;
        }

    }
}
