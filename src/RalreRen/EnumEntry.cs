using System;
using System.Text;

namespace RalreRen
{
    /// <summary>
    /// This is a thin wrapper over a native enum-entry node handle. It never deletes the handle, so
    /// the owning feature or device must outlive this object.
    /// </summary>
    public class EnumEntry
    {
        readonly IntPtr hdl;

        /// <summary>
        /// The handle is stored as given. Validity is only checked through IsValid.
        /// </summary>
        public EnumEntry(IntPtr handle)
        {
            hdl = handle;
        }

        /// <summary>
        /// Indicate whether the object is valid or not
        /// </summary>
        public bool IsValid { get { return DLL.JCL_EnumEntry_IsValid(hdl); } }

        /// <summary>
        /// Get node type
        /// </summary>
        public NodeType Type { get { return DLL.JCL_EnumEntry_GetType(hdl); } }

        /// <summary>
        /// Get node name
        /// </summary>
        public string Name { get { return DLL.GetString(DLL.JCL_EnumEntry_GetName(hdl)); } }

        /// <summary>
        /// Get node display name
        /// </summary>
        public string DisplayName { get { return DLL.GetString(DLL.JCL_EnumEntry_GetDisplayName(hdl)); } }

        /// <summary>
        /// Get node access mode
        /// </summary>
        public AccessMode AccessMode { get { return DLL.JCL_EnumEntry_GetAccessMode(hdl); } }

        /// <summary>
        /// Get the index of the entry in Feature that owns the entry.
        /// </summary>
        public int Index { get { return DLL.JCL_EnumEntry_GetIndex(hdl); } }

        /// <summary>
        /// Get the value of the entry. Result is Success only when AccessMode != NA
        /// </summary>
        /// <param name="value_ret">Value</param>
        /// <returns></returns>
        public Result GetValue(out long value_ret)
        {
            // value_ret is set by the native call and holds a usable value only when Success is
            // returned.
            return DLL.JCL_EnumEntry_GetValue(hdl, out value_ret);
        }
    }
}
