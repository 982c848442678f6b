/*
 * Enumerates computers on the network through Netapi32 NetServerEnum at information level 100. The
 * API fills one unmanaged buffer with fixed-size records. Each record is read into
 * _SERVER_INFO_100 at its computed offset, the name is collected, and the buffer is then released
 * with NetApiBufferFree. Index only returns its view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Runtime.InteropServices;

namespace IDM_app.Controllers
{
   public class TestController : Controller
    {
        /// <summary>
        /// Sequential layout mirrors the level-100 record, an int platform id followed by a pointer
        /// to a UTF-16 name, which the marshaller copies into a managed string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct _SERVER_INFO_100
        {

            internal int sv100_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
               internal string sv100_name;
          }

            // GET: Test
            public ActionResult Index()
        {
            return View();
        }
        static List<string> GetNetworkComputerNames()
        {
            List<string> coll = new List<string>();
            // OR-ing the two type flags gives 3, asking for both workstations and servers.
            int SV_TYPE_WORKSTATION = 1;
            int SV_TYPE_SERVER = 2;
            IntPtr buffer = IntPtr.Zero;
            IntPtr tmpBuffer = IntPtr.Zero;
            int entriesRead = 0;
            int totalEntries = 0;
            int resHandle = 0;
            // Used as the stride between records; on a 64-bit process the 4-byte int is padded
            // before the 8-byte pointer, giving 16 bytes.
            int sizeofINFO = Marshal.SizeOf(typeof(_SERVER_INFO_100));

            try
            {
                // A null server means the local machine, and a preferred length of -1 lets the API
                // allocate as much as the result needs.
                int ret = TestController.NetServerEnum(null, 100, ref buffer, -1, out entriesRead, out totalEntries, SV_TYPE_WORKSTATION | SV_TYPE_SERVER, null, out resHandle);

                // Zero is the success code; on any other value the list is returned empty.
                if (ret == 0)
                {
                    for (int i = 0; i < totalEntries; i++)
                    {
                        // Record i starts at base + i × stride, e.g. i = 2 with a 16-byte stride
                        // is base + 32.
                        tmpBuffer = new IntPtr(buffer.ToInt64() + (i * sizeofINFO));
                        _SERVER_INFO_100 svrInfo = (_SERVER_INFO_100)Marshal.PtrToStructure(tmpBuffer, typeof(_SERVER_INFO_100));
                        coll.Add(svrInfo.sv100_name);
                    }
                    // The buffer was allocated by the API, so it is freed with the API's own call
                    // after every name has been copied out.
                    TestController.NetApiBufferFree(buffer);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written out and swallowed, so callers get whatever names were
                // collected before the failure.
                Console.WriteLine(ex.Message);
            }
            return coll;
        }

        /// <summary>
        /// CharSet.Unicode marshals the string arguments as UTF-16, matching the name pointers read
        /// back in the records.
        /// </summary>
        [DllImport("Netapi32", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int NetServerEnum(
           string ServerNane, // must be null
           int dwLevel,
           ref IntPtr pBuf,
           int dwPrefMaxLen,
           out int dwEntriesRead,
           out int dwTotalEntries,
           int dwServerType,
           string domain, // null for login domain
           out int dwResumeHandle
           );

        [DllImport("Netapi32", SetLastError = true)]
        public static extern int NetApiBufferFree(IntPtr Buffer);
    }

}
