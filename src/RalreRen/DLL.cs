/*
 * Declares the native entry points of a camera-access library and one helper that turns the
 * library's returned strings into managed text. Every native object is an opaque IntPtr handle. A
 * transport opened from a CTI file is the parent passed to JCL_OpenInterface, an interface handle
 * is the parent passed to JCL_OpenDevice, and a device handle yields feature node handles, which
 * in turn yield enum entry node handles. Native functions that return text hand back a pointer
 * rather than a string, and callers such as EnumEntry pass that pointer to GetString, which asks
 * the library for the byte count and decodes the bytes as UTF-8. Firmware update handles are
 * opened separately from a GUF file, and a device or interface handle is passed to them only for
 * checking and executing an update.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RalreRen
{
    /// <summary>
    /// Holds only extern declarations, one callback delegate type and the GetString helper, with no
    /// state of its own, so every call goes straight to the native library with whatever handle the
    /// caller supplies.
    /// </summary>
    internal static class DLL
    {
        /// <summary>
        /// Each import below names this file, so the runtime loader resolves it on the first call
        /// into the class, not when the class is loaded; a missing file surfaces there as
        /// DllNotFoundException.
        /// </summary>
        const string DLLName = "RalreRenDLL.dll";

        // Library information
        [DllImport(DLLName)]
        public static extern int JCL_GetVersion(int type);
        // Library initialization
        [DllImport(DLLName)]
        public static extern void JCL_LibInit();
        // Error information
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_ResultString(RalreRen.Result v);
        /// <summary>
        /// Text-returning functions are declared as IntPtr rather than string because a string
        /// return would make the marshaler free the native buffer; keeping the raw pointer leaves
        /// ownership with the library and lets GetString decode it as UTF-8.
        /// </summary>
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_AccessStatusString(RalreRen.AccessStatus v);
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_NodeTypeString(RalreRen.NodeType v);
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_AccessModeString(RalreRen.AccessMode v);
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_LogLevelString(RalreRen.LogLevel v);
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_LogAttrString(RalreRen.LogAttr v);
        // Options
        [DllImport(DLLName)]
        public static extern void JCL_SetXMLCacheDir(string /*const char**/ dir);
        /// <summary>
        /// The returned pointer is decoded with GetString; the setter above takes a managed string,
        /// which the default DllImport charset marshals as ANSI text, not UTF-8.
        /// </summary>
        [DllImport(DLLName)]
        public static extern IntPtr /*const char**/ JCL_GetXMLCacheDir();
        /// <summary>
        /// A bool here uses the default 4-byte Win32 BOOL marshaling, so any nonzero value on the
        /// native side reads back as true.
        /// </summary>
        [DllImport(DLLName)]
        public static extern void JCL_SetXMLCacheEnable(bool enable);
        [DllImport(DLLName)]
        public static extern bool JCL_GetXMLCacheEnable();
        [DllImport(DLLName)]
        public static extern void JCL_SetLogLevel(RalreRen.LogLevel level);
        [DllImport(DLLName)]
        public static extern RalreRen.LogLevel JCL_GetLogLevel();
        [DllImport(DLLName)]
        public static extern void JCL_SetLogAttr(RalreRen.LogAttr attr, bool enable);
        [DllImport(DLLName)]
        public static extern bool JCL_GetLogAttr(RalreRen.LogAttr attr);
        /// <summary>
        /// Returns a Result instead of throwing, so a failure to open the log file has to be
        /// checked by the caller; JCL_StopLog below is the matching call.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_StartLog(string /*const char**/ file, bool append);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_StopLog();
        [DllImport(DLLName)]
        public static extern void JCL_SetAccessWait(int /*kbit/sec*/ bps);
        // String
        [DllImport(DLLName)]
        public static extern int JCL_GetStringSize(/*const char**/IntPtr s);
        /// <summary>
        /// Copies a native string into a caller-sized StringBuilder limited by bufSize, using the
        /// default ANSI conversion; GetString below reads the raw bytes itself instead.
        /// </summary>
        [DllImport(DLLName)]
        public static extern void JCL_CopyString(StringBuilder dst, /*const char**/IntPtr s, int bufSize);
        // Transport
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_OpenTransport(string /*const char**/ ctiFile, out /*JCL_Transport**/IntPtr hdl_ret);
        /// <summary>
        /// The handle filled in by JCL_OpenTransport is the one passed to this and to every other
        /// JCL_Transport_* function.
        /// </summary>
        [DllImport(DLLName)]
        public static extern void JCL_Transport_Delete(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern bool JCL_Transport_IsOpened(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern void JCL_Transport_Close(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetID(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetVendorName(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetModelName(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetVersion(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetTLType(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetName(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetPathname(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetDisplayName(/*JCL_Transport**/IntPtr hdl);
        /// <summary>
        /// The native int8_t maps to sbyte so the signed one-byte return is read at its real width.
        /// </summary>
        [DllImport(DLLName)]
        public static extern sbyte /*int8_t*/
        JCL_Transport_GetCharEncoding(/*JCL_Transport**/IntPtr JCL_hdl);
        /// <summary>
        /// uint32_t maps to uint; a signed int here would show values above int.MaxValue as
        /// negative.
        /// </summary>
        [DllImport(DLLName)]
        public static extern uint /*uint32_t*/
        JCL_Transport_GetTLMajorVersion(/*JCL_Transport**/IntPtr JCL_hdl);
        [DllImport(DLLName)]
        public static extern uint /*uint32_t*/
        JCL_Transport_GetTLMinorVersion(/*JCL_Transport**/IntPtr JCL_hdl);
        /**
         * Update the interface list.
         * @param[in] timeout timeout duration, in msec.
         * @param[out] isChanged_ret result == Result.Success && timeout != 0
         */
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Transport_UpdateInterfaceList(/*JCL_Transport**/IntPtr hdl, int timeout, out bool isChanged_ret);

        /// <summary>
        /// This count and the index parameter of the interface lookups below, as well as
        /// JCL_OpenInterface, let callers enumerate interfaces by position.
        /// </summary>
        [DllImport(DLLName)]
        public static extern int JCL_Transport_GetNumInterfaces(/*JCL_Transport**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetInterfaceID(/*JCL_Transport**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetInterfaceDisplayName(/*JCL_Transport**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Transport_GetInterfaceTLType(/*JCL_Transport**/IntPtr hdl, int index);
        // Interface
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_OpenInterface(/*JCL_Transport**/IntPtr parent, int index, out /*JCL_Interface**/IntPtr hdl_ret);
        [DllImport(DLLName)]
        public static extern void JCL_Interface_Delete(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern bool JCL_Interface_IsOpened(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern void JCL_Interface_Close(/*JCL_Interface**/IntPtr hdl);
        /// <summary>
        /// Returns the parent's raw handle, not a new object, so it carries the same value that was
        /// passed to JCL_OpenInterface as parent.
        /// </summary>
        [DllImport(DLLName)]
        public static extern /*JCL_Transport**/IntPtr JCL_Interface_GetParent(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern int JCL_Interface_GetIndex(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Interface_GetID(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Interface_GetDisplayName(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Interface_GetTLType(/*JCL_Interface**/IntPtr hdl);
        // Device
        /**
         * Update the device list.
         * @param[in] timeout timeout duration, in msec.
         * @param[out] isChanged_ret result == Result.Success && timeout != 0
         */
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Interface_UpdateDeviceList(/*JCL_Interface**/IntPtr hdl, int timeout, out bool isChanged_ret);

        /// <summary>
        /// Device lookups below, and JCL_OpenDevice, take an index together with this interface
        /// handle, so a device is addressed by its position within one interface.
        /// </summary>
        [DllImport(DLLName)]
        public static extern int JCL_Interface_GetNumDevices(/*JCL_Interface**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceID(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceVendorName(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceModelName(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceTLType(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceDisplayName(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceUserDefinedName(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceSerialNumber(/*JCL_Interface**/IntPtr hdl, int index);
        [DllImport(DLLName)]
        public static extern /*const char**/
        IntPtr JCL_Interface_GetDeviceVersion(/*JCL_Interface**/IntPtr hdl, int index);
        /// <summary>
        /// Enums are returned as their underlying integer type, so AccessStatus must match the size
        /// of the native return.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.AccessStatus JCL_Interface_GetDeviceAccessStatus(/*JCL_Interface**/IntPtr JCL_hdl, int index);
        /// <summary>
        /// This interface-level variant returns a signed long, while
        /// JCL_Device_GetTimestampFrequency returns ulong, so converting between them needs care
        /// with the sign.
        /// </summary>
        [DllImport(DLLName)]
        public static extern long /*int64_t*/ JCL_Interface_GetDeviceTimestampFrequency(/*JCL_Interface**/IntPtr hdl, int index);
        /// <summary>
        /// The parent is an interface handle and index selects one of its devices; the result is a
        /// Result and the handle arrives through the out parameter.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_OpenDevice(/*JCL_Interface**/IntPtr parent, int index, bool useCached, out IntPtr/*JCL_Device**/hdl_ret);
        [DllImport(DLLName)]
        public static extern void JCL_Device_Delete(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern bool JCL_Device_IsOpened(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern void JCL_Device_Close(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*JCL_Interface**/IntPtr JCL_Device_GetParent(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern int JCL_Device_GetIndex(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetID(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetVendorName(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetModelName(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetTLType(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetDisplayName(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetUserDefinedName(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetSerialNumber(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Device_GetVersion(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern RalreRen.AccessStatus JCL_Device_GetAccessStatus(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern ulong JCL_Device_GetTimestampFrequency(/*JCL_Device**/IntPtr hdl);
        /// <summary>
        /// The array is passed as a pointer to its data and the native side writes into it; bytes
        /// must not exceed buf.Length, since only the pointer and this count reach the library.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Device_Read(/*JCL_Device**/IntPtr hdl, ulong addr, [Out] byte[] buf, int bytes);
        /// <summary>
        /// [In] means the array content is only sent, never copied back; as with Read, bytes must
        /// fit within buf.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Device_Write(/*JCL_Device**/IntPtr hdl, ulong addr, [In] byte[] buf, int bytes);
        /// <summary>
        /// Features can be reached by position through the count and JCL_Device_GetFeatureAt, or by
        /// name through JCL_Device_GetFeatureIndex and JCL_Device_GetFeature.
        /// </summary>
        [DllImport(DLLName)]
        public static extern int JCL_Device_GetNumFeatures(/*JCL_Device**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern int JCL_Device_GetFeatureIndex(/*JCL_Device**/IntPtr hdl, /*const char**/string name);
        [DllImport(DLLName)]
        public static extern /*JCL_GenApiNode**/IntPtr
        JCL_Device_GetFeatureAt(/*JCL_Device**/IntPtr hdl, int index);
        /// <summary>
        /// The returned node handle is the one every JCL_Feature_* call below expects;
        /// JCL_Feature_IsValid can check it before use.
        /// </summary>
        [DllImport(DLLName)]
        public static extern /*JCL_GenApiNode**/IntPtr
        JCL_Device_GetFeature(/*JCL_Device**/IntPtr hdl, /*const char**/string name);
        // Feature
        [DllImport(DLLName)]
        public static extern bool JCL_Feature_IsValid(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern RalreRen.NodeType JCL_Feature_GetType(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Feature_GetName(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern /*const char**/IntPtr JCL_Feature_GetDisplayName(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern RalreRen.AccessMode JCL_Feature_GetAccessMode(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern bool JCL_Feature_IsVisible(/*JCL_GenApiNode**/IntPtr hdl);
        [DllImport(DLLName)]
        public static extern int JCL_Feature_GetIndex(/*JCL_GenApiNode**/IntPtr hdl);
        /// <summary>
        /// Setters and getters come in double, long (_Int) and string variants that share one node
        /// handle, so the caller picks the variant that suits the node's type.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_SetValue(/*JCL_GenApiNode**/IntPtr hdl, double value);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_SetValue_Int(IntPtr hdl, long value);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_SetValue_String(IntPtr hdl, string value);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetValue(/*JCL_GenApiNode**/IntPtr hdl, out double value_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetValue_Int(IntPtr hdl, out long value_ret);
        /// <summary>
        /// The string value comes back as a pointer through the out parameter and needs GetString
        /// to become managed text.
        /// </summary>
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetValue_String(/*JCL_GenApiNode**/IntPtr hdl, out IntPtr /*const char**/value_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetMax(/*JCL_GenApiNode**/IntPtr hdl, out double max_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetMax_Int(IntPtr hdl, out long max_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetMin(/*JCL_GenApiNode**/IntPtr hdl, out double min_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetMin_Int(IntPtr hdl, out long min_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetInc(/*JCL_GenApiNode**/IntPtr hdl, out double inc_ret);
        [DllImport(DLLName)]
        public static extern RalreRen.Result JCL_Feature_GetInc_Int(IntPtr hdl, out long inc_ret);
        /// <summary>
        /// The enum entry lookups below return node handles of the kind that EnumEntry wraps and
        /// passes to the JCL_EnumEntry_* calls.
        /// </summary>
        [DllImport(DLLName)]
        public static extern int JCL_Feature_GetNumEnumEntries(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*JCL_GenApiNode**/IntPtr JCL_Feature_GetEnumEntryAt(/*JCL_GenApiNode**/IntPtr hdl, int index);
        
        [DllImport(DLLName) ]
        public static extern /*JCL_GenApiNode**/IntPtr JCL_Feature_GetEnumEntry(/*JCL_GenApiNode**/IntPtr hdl, string name);
        
        [DllImport(DLLName) ]
        public static extern /*JCL_GenApiNode**/IntPtr JCL_Feature_GetEnumEntryByValue(IntPtr hdl, long value);
        
        /// <summary>
        /// Starting a command and finding out that it has finished are separate calls;
        /// JCL_Feature_IsExecuteDone below reports completion, with the outcome in its out Result.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern RalreRen.Result JCL_Feature_Execute(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern bool JCL_Feature_IsExecuteDone(/*JCL_GenApiNode**/IntPtr hdl, out Result result_ret);
        // Enum Entry
        
        [DllImport(DLLName) ]
        public static extern bool JCL_EnumEntry_IsValid(/*JCL_GenApiNode**/IntPtr hdl);
        
        /// <summary>
        /// The EnumEntry class forwards its properties one-to-one to these functions using the
        /// handle it was built with.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern RalreRen.NodeType JCL_EnumEntry_GetType(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_EnumEntry_GetName(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_EnumEntry_GetDisplayName(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern RalreRen.AccessMode JCL_EnumEntry_GetAccessMode(/*JCL_GenApiNode**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern int JCL_EnumEntry_GetIndex(/*JCL_GenApiNode**/IntPtr hdl);
        
        /// <summary>
        /// Returns Result and delivers the value through the out parameter, which
        /// EnumEntry.GetValue passes through unchanged.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern RalreRen.Result JCL_EnumEntry_GetValue(/*JCL_GenApiNode**/IntPtr hdl, out long value_ret);
        // FWUpdater
        
        [DllImport(DLLName) ]
        public static extern RalreRen.Result JCL_OpenFWUpdater(string /*const char**/gufFile, int index, out /*JCL_FWUpdater**/IntPtr hdl_ret);
        
        /// <summary>
        /// The handle comes from JCL_OpenFWUpdater, which opens one entry of a GUF file selected by
        /// index.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern void JCL_FWUpdater_Delete (
	        /*JCL_FWUpdater**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_FWUpdater_GetFilename(/*JCL_FWUpdater**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern int JCL_FWUpdater_GetIndex(/*JCL_FWUpdater**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern bool JCL_FWUpdater_IsValid(/*JCL_FWUpdater**/IntPtr hdl);
        
        /// <summary>
        /// Info entries are key/value strings reachable by position, through GetInfoKey and
        /// GetInfoAt, or by key, through GetInfo, GetKeyIndex and HasKey.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern int JCL_FWUpdater_GetNumInfoEntries(/*JCL_FWUpdater**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_FWUpdater_GetInfoKey(
	        /*JCL_FWUpdater**/IntPtr hdl, int index);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_FWUpdater_GetInfoAt(
	        /*JCL_FWUpdater**/IntPtr hdl, int index);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_FWUpdater_GetInfo(
	        /*JCL_FWUpdater**/IntPtr hdl, string /*const char**/key);
        
        [DllImport(DLLName) ]
        public static extern int JCL_FWUpdater_GetKeyIndex(
	        /*JCL_FWUpdater**/IntPtr hdl, string /*const char**/key);
        
        [DllImport(DLLName) ]
        public static extern bool JCL_FWUpdater_HasKey(
	        /*JCL_FWUpdater**/IntPtr hdl, string /*const char**/ key);
        
        /// <summary>
        /// Takes a device handle from JCL_OpenDevice and returns a bool, with a Result through the
        /// out parameter.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern bool JCL_FWUpdater_CheckTargetDevice(
	        /*JCL_FWUpdater**/IntPtr hdl, IntPtr /*JCL_Device* */ dev, out Result result_ret);
        /// <summary>
        /// The native side calls this delegate with Cdecl convention; the delegate instance must
        /// stay referenced for as long as native code may call it, because the thunk that the
        /// marshaler creates for it goes away once the delegate is collected.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void FWUpdateCallback(FWUpdateCallbackType type, IntPtr logText, int durationMs, /*void**/IntPtr userData);
        
        /// <summary>
        /// userData is handed back unchanged as the last callback argument, and logText arrives as
        /// a pointer that GetString can decode.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern RalreRen.Result JCL_FWUpdater_ExecUpdate(
	        /*JCL_FWUpdater**/IntPtr hdl, IntPtr /*JCL_Interface**/ iface, int index, FWUpdateCallback callback, IntPtr userData);
        // FWUpdaterList
        
        [DllImport(DLLName) ]
        public static extern RalreRen.Result JCL_OpenFWUpdaterList(string /*const char**/ gufFile, out /*JCL_FWUpdaterList**/ IntPtr hdl_ret);
        
        /// <summary>
        /// The handle comes from JCL_OpenFWUpdaterList, which opens a whole GUF file rather than a
        /// single indexed entry.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern void JCL_FWUpdaterList_Delete(
	        /*JCL_FWUpdaterList**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern /*const char**/IntPtr JCL_FWUpdaterList_GetFilename(
	        /*JCL_FWUpdaterList**/IntPtr hdl);
        
        [DllImport(DLLName) ]
        public static extern int JCL_FWUpdaterList_GetCount(/*JCL_FWUpdaterList**/IntPtr hdl);
        
        /// <summary>
        /// Both this call and JCL_FWUpdaterList_MoveUpdater return an FWUpdater handle for a
        /// position in the list, bounded by JCL_FWUpdaterList_GetCount.
        /// </summary>
        [DllImport(DLLName) ]
        public static extern /*JCL_FWUpdater**/IntPtr JCL_FWUpdaterList_GetUpdater(
	        /*JCL_FWUpdaterList**/IntPtr hdl, int index);
        
        [DllImport(DLLName) ]
        public static extern /*JCL_FWUpdater**/IntPtr JCL_FWUpdaterList_MoveUpdater(
	        IntPtr hdl, int index);
        /// <summary>
        /// Converts a native string pointer to a managed string by asking the library for its byte
        /// length, copying exactly that many bytes and decoding them as UTF-8, so a three-byte
        /// buffer 0x41 0xC3 0xA9 becomes "Aé".
        /// </summary>
        public static string GetString(IntPtr s)
        {
            try {
                // The library reports the length; the helper does not scan the bytes itself.
                var size = JCL_GetStringSize(s);
                // A negative size throws here, and the exception is caught below, so the result is
                // an empty string.
                var bytes = new byte[size];
                // Marshal.Copy throws on a zero pointer, which the catch turns into an empty
                // string instead of an exception.
                Marshal.Copy(s, bytes, 0, size);
                return Encoding.UTF8.GetString(bytes);
            } catch {
                // Every failure in the steps above returns an empty string, so callers cannot tell
                // a failed read from a real empty value.
                return "";
            }
        }
    }
}
