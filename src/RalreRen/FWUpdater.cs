using System;

namespace RalreRen
{
    public class FWUpdater : IDisposable
    {
        // ---------- private data ----------
        private IntPtr hdl;

        // ---------- constructor / destructor ----------

        /// <summary>Takes ownership of an updater handle moved out of a FWUpdaterList.</summary>
        internal FWUpdater(IntPtr handle)
        {
            hdl = handle;
        }
        ~FWUpdater()
        {
            Dispose();
        }

        // ---------- IDisposable ----------
        public void Dispose()
        {
            if (hdl != IntPtr.Zero)
            {
                DLL.JCL_FWUpdater_Delete(hdl);
                hdl = IntPtr.Zero;
            }
        }

        // ---------- access ----------
        /// <summary>Gets the value of an information key, such as "Version"; "" where there is none.</summary>
        public string GetInfo(string key) { return DLL.GetString(DLL.JCL_FWUpdater_GetInfo(hdl, key)); }

        // ---------- operations ----------
        /// <summary>Tells whether the update fits the opened device.</summary>
        public bool CheckTargetDevice(Device device)
        {
            Result r;
            return DLL.JCL_FWUpdater_CheckTargetDevice(hdl, device.Handle, out r);
        }

        /// <summary>
        /// Updates the device at deviceIndex of the interface's device list. The callback gets each
        /// step's type, its text and the remaining time in ms, on the calling thread.
        /// </summary>
        public Result ExecUpdate(Interface iface, int deviceIndex, Action<FWUpdateCallbackType, string, int> callback)
        {
            DLL.FWUpdateCallback nativeCallback = (type, logText, durationMs, userData) =>
            {
                callback(type, DLL.GetString(logText), durationMs);
            };
            Result r = DLL.JCL_FWUpdater_ExecUpdate(hdl, iface.Handle, deviceIndex, nativeCallback, IntPtr.Zero);
            // Native code calls the delegate until ExecUpdate returns, so it must not be collected before.
            GC.KeepAlive(nativeCallback);
            return r;
        }
    }
}
