using System;

namespace RalreRen
{
    public class Transport : IDisposable
    {
        // ---------- private data ----------
        private IntPtr hdl;

        // ---------- constructor / destructor ----------

        /// <summary>Opens the TL producer file.</summary>
        public Transport(string path, out Result result_ret)
        {
            result_ret = DLL.JCL_OpenTransport(path, out hdl);
        }
        ~Transport()
        {
            Dispose();
        }

        // ---------- IDisposable ----------
        public void Dispose()
        {
            if (hdl != IntPtr.Zero)
            {
                DLL.JCL_Transport_Delete(hdl);
                hdl = IntPtr.Zero;
            }
        }

        // ---------- access ----------
        public IntPtr Handle { get { return hdl; } }
        public string TLType { get { return DLL.GetString(DLL.JCL_Transport_GetTLType(hdl)); } }
        public string DisplayName { get { return DLL.GetString(DLL.JCL_Transport_GetDisplayName(hdl)); } }

        /// <summary>Number of interfaces found by the last UpdateInterfaceList.</summary>
        public int NumInterfaces { get { return DLL.JCL_Transport_GetNumInterfaces(hdl); } }

        // ---------- operations ----------
        /// <summary>Updates the interface list.</summary>
        /// <param name="timeout">Timeout duration, in msec.</param>
        /// <returns>Result of operation.</returns>
        public Result UpdateInterfaceList(int timeout)
        {
            bool isChanged;
            return DLL.JCL_Transport_UpdateInterfaceList(hdl, timeout, out isChanged);
        }
    }
}
