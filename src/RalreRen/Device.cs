using System;

namespace RalreRen
{
    public class Device : IDisposable
    {
        // ---------- private data ----------
        private IntPtr hdl;
        private readonly Interface parent;

        // ---------- constructor / destructor ----------

        /// <summary>Constructs Device instance from interface.</summary>
        public Device(Interface iface, int index, bool useCache, out Result result_ret)
        {
            parent = iface;
            result_ret = DLL.JCL_OpenDevice(parent.Handle, index, useCache, out hdl);
        }
        public Device(Interface iface, int index, bool useCache)
        {
            parent = iface;
            // The open result is dropped here, so callers of this overload can only learn of a
            // failed open through IsOpened.
            DLL.JCL_OpenDevice(parent.Handle, index, useCache, out hdl);
        }
        public Device(Interface iface, int index, out Result result_ret)
        {
            parent = iface;
            result_ret = DLL.JCL_OpenDevice(parent.Handle, index, true, out hdl);
        }
        public Device(Interface iface, int index)
        {
            parent = iface;
            // Overloads without a useCache argument always open with caching enabled.
            DLL.JCL_OpenDevice(parent.Handle, index, true, out hdl);
        }
        ~Device()
        {
            // Releases the native device if the owner never called Dispose; this runs on the
            // finalizer thread.
            Dispose();
        }

        // ---------- IDisposable ----------
        public void Dispose()
        {
            if (hdl != IntPtr.Zero)
            {
                DLL.JCL_Device_Delete(hdl);
                // Clearing the handle makes later calls, such as the finalizer running after an
                // explicit Dispose, skip the native delete, so it runs at most once.
                hdl = IntPtr.Zero;
            }
        }

        // ---------- access ----------
        public bool IsOpened { get { return DLL.JCL_Device_IsOpened(hdl); } }
        /// <summary>
        /// Raw native handle for other wrappers; it reads as IntPtr.Zero after Dispose.
        /// </summary>
        public IntPtr Handle { get { return hdl; } }
        public Interface Parent { get { return parent; } }
        /// <summary>
        /// Index and the identity strings below are fetched from the native library on every
        /// access, not stored in this object.
        /// </summary>
        public int Index { get { return DLL.JCL_Device_GetIndex(hdl); } }
        public string ID { get { return DLL.GetString(DLL.JCL_Device_GetID(hdl)); } }
        public string VendorName { get { return DLL.GetString(DLL.JCL_Device_GetVendorName(hdl)); } }
        public string ModelName { get { return DLL.GetString(DLL.JCL_Device_GetModelName(hdl)); } }
        public string TLType { get { return DLL.GetString(DLL.JCL_Device_GetTLType(hdl)); } }
        public string DisplayName { get { return DLL.GetString(DLL.JCL_Device_GetDisplayName(hdl)); } }
        public string UserDefinedName { get { return DLL.GetString(DLL.JCL_Device_GetUserDefinedName(hdl)); } }
        public string SerialNumber { get { return DLL.GetString(DLL.JCL_Device_GetSerialNumber(hdl)); } }
        public string Version { get { return DLL.GetString(DLL.JCL_Device_GetVersion(hdl)); } }
        public AccessStatus AccessStatus { get { return DLL.JCL_Device_GetAccessStatus(hdl); } }
        public ulong TimestampFrequency { get { return DLL.JCL_Device_GetTimestampFrequency(hdl); } }

        // ---------- operations ----------
        /// <summary>Reads memory register. The buffer size must be at least 'bytes'.</summary>
        /// <param name="addr">Memory address</param>
        /// <param name="buf">Buffer to store read data.</param>
        /// <param name="bytes">Byte size to read from memory.</param>
        /// <returns>Result of operation.</returns>
        public Result Read(ulong addr, byte[] buf, int bytes)
        {
            return DLL.JCL_Device_Read(hdl, addr, buf, bytes);
        }

        /// <summary>Writes data to memory register.</summary>
        /// <param name="addr">Memory address</param>
        /// <param name="buf">Buffer that contains data to write.</param>
        /// <param name="bytes">Byte size to write to memory.</param>
        /// <returns>Result of operation.</returns>
        public Result Write(ulong addr, byte[] buf, int bytes)
        {
            // The byte count goes straight to the native call, so buf must hold at least that many
            // bytes, as with Read.
            return DLL.JCL_Device_Write(hdl, addr, buf, bytes);
        }

        /// <summary>Gets number of features opened in the device. </summary>
        /// <returns>Number of features.</returns>
        public int NumFeatures { get { return DLL.JCL_Device_GetNumFeatures(hdl); } }

        /// <summary>Gets the index of feature specified by name.</summary>
        /// <param name="name">Name of feature.</param>
        /// <returns>Index of feature.</returns>
        public int GetFeatureIndex(string name) { return DLL.JCL_Device_GetFeatureIndex(hdl, name); }

        /// <summary>
        /// Gets feature by index.
        /// </summary>
        /// <param name="index">Index of feature.</param>
        /// <returns>Feature instance.</returns>
        public Feature GetFeatureAt(int index) { return new Feature(DLL.JCL_Device_GetFeatureAt(hdl, index)); }

        /// <summary>
        /// Gets feature by name.
        /// </summary>
        /// <param name="name">Feature name.</param>
        /// <returns>Feature instance.</returns>
        public Feature GetFeature(string name) { return new Feature(DLL.JCL_Device_GetFeature(hdl, name)); }
    }
}
