using System;

namespace RalreRen
{
    public class Interface : IDisposable
    {
        // ---------- private data ----------
        private IntPtr hdl;
        private readonly Transport parent;

        // ---------- constructor / destructor ----------

        /// <summary>Opens the interface at index of the transport's interface list.</summary>
        public Interface(Transport transport, int index)
        {
            parent = transport;
            DLL.JCL_OpenInterface(parent.Handle, index, out hdl);
        }
        ~Interface()
        {
            Dispose();
        }

        // ---------- IDisposable ----------
        public void Dispose()
        {
            if (hdl != IntPtr.Zero)
            {
                DLL.JCL_Interface_Delete(hdl);
                hdl = IntPtr.Zero;
            }
        }

        // ---------- access ----------
        public bool IsOpened { get { return DLL.JCL_Interface_IsOpened(hdl); } }
        public IntPtr Handle { get { return hdl; } }
        public int Index { get { return DLL.JCL_Interface_GetIndex(hdl); } }

        /// <summary>Number of devices found by the last UpdateDeviceList.</summary>
        public int NumDevices { get { return DLL.JCL_Interface_GetNumDevices(hdl); } }

        // ---------- operations ----------
        /// <summary>Updates the device list.</summary>
        /// <param name="timeout">Timeout duration, in msec.</param>
        /// <returns>Result of operation.</returns>
        public Result UpdateDeviceList(int timeout)
        {
            bool isChanged;
            return DLL.JCL_Interface_UpdateDeviceList(hdl, timeout, out isChanged);
        }

        /// <summary>Gets the model name of a listed device without opening it.</summary>
        public string GetDeviceModelName(int index) { return DLL.GetString(DLL.JCL_Interface_GetDeviceModelName(hdl, index)); }
    }
}
