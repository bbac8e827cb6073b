using System;
using System.Text;

namespace RalreRen
{
    /// <summary>
    /// Thin wrapper over a native feature handle; every member forwards to DLL with that handle, so
    /// an invalid handle is passed through as is and only IsValid reports it.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// Not owned or released here; the handle's lifetime stays with the native library.
        /// </summary>
        private IntPtr hdl;

        /// <summary>
        /// Constructor of Feature class.
        /// Use this method only when wrapping a returned JCL handle manually.
        /// Ex) When you call JCL's JCL_Device_GetFeature() function it returns the Feature handle.
        ///     You may need to wrap it manually with this method.
        /// </summary>
		public Feature(System.IntPtr handle)
		{
			hdl = handle;
		}

        /// <summary>
        /// Wrapped JCL_Feature_IsValid.
        /// </summary>
		public bool IsValid
		{
			get
			{
                return DLL.JCL_Feature_IsValid(hdl);
            }
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetType.
        /// </summary>
		public NodeType Type
		{
			get
			{
                return DLL.JCL_Feature_GetType(hdl);
            }
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetName.
        /// </summary>
		public string Name
		{
			get
			{
				IntPtr p = DLL.JCL_Feature_GetName(hdl);
				return DLL.GetString(p);
			}
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetDisplayName.
        /// </summary>
		public string DisplayName
		{
			get
			{
				IntPtr p = DLL.JCL_Feature_GetDisplayName(hdl);
				return DLL.GetString(p);
			}
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetAccessMode.
        /// </summary>
		public AccessMode AccessMode
		{
			get
			{
                return DLL.JCL_Feature_GetAccessMode(hdl);
            }
		}
        /// <summary>
        /// Wrapped JCL_Feature_IsVisible.
        /// </summary>
		public bool IsVisible
		{
			get
			{
				return DLL.JCL_Feature_IsVisible(hdl);
			}
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetIndex.
        /// </summary>
		public int Index
		{
			get
			{
				return DLL.JCL_Feature_GetIndex(hdl);
			}
		}

        /// <summary>
        /// Wrapped JCL_Feature_SetValue of double type.
        /// </summary>
        public Result SetValue(double value)
        {
			return DLL.JCL_Feature_SetValue(hdl, value);
		}
        /// <summary>
        /// Wrapped JCL_Feature_SetValue of Int type.
        /// </summary>
		public Result SetValue(Int64 value)
		{
			return DLL.JCL_Feature_SetValue_Int(hdl, value);
		}
        /// <summary>
        /// Wrapped JCL_Feature_SetValue of String type.
        /// </summary>
		public Result SetValue(string value)
		{
			return DLL.JCL_Feature_SetValue_String(hdl, value);
		}
        /// <summary>
        /// Wrapped JCL_Feature_SetValue of Boolean type.
        /// </summary>
		public Result SetValue(bool value)
		{
			// The library has no boolean setter here, so true and false go through the integer
			// setter as 1 and 0.
			Int64 i = value ? 1 : 0;
			return DLL.JCL_Feature_SetValue_Int(hdl, i);
		}

        /// <summary>
        /// Wrapped JCL_Feature_GetValue of double type.
        /// </summary>
		public Result GetValue(out double value_ret)
		{
			// Double and Int64 overloads map to separate native calls; the overload picked by the
			// argument type decides which one runs.
			return DLL.JCL_Feature_GetValue(hdl, out value_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetValue of Int type.
        /// </summary>
		public Result GetValue(out Int64 value_ret)
		{
			return DLL.JCL_Feature_GetValue_Int(hdl, out value_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetValue of String type.
        /// </summary>
        public Result GetValue(out string value_ret)
		{
			IntPtr p;
			// The string comes back as a native pointer and is converted by DLL.GetString even
			// when the call returns a failing Result.
			Result r = DLL.JCL_Feature_GetValue_String(hdl, out p);
			// value_ret is always assigned, so a failed read still yields whatever GetString makes
			// of the returned pointer.
			value_ret = DLL.GetString(p);
			return r;
		}

        /// <summary>
        /// Wrapped JCL_Feature_GetMax for double type values.
        /// </summary>
        public Result GetMax(out double max_ret)
		{
			return DLL.JCL_Feature_GetMax(hdl, out max_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetMax for Int type.
        /// </summary>
        public Result GetMax(out Int64 max_ret)
		{
			return DLL.JCL_Feature_GetMax_Int(hdl, out max_ret);
		}

        /// <summary>
        /// Wrapped JCL_Feature_GetMin for double type values.
        /// </summary>
        public Result GetMin(out double Min_ret)
		{
			return DLL.JCL_Feature_GetMin(hdl, out Min_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetMin for Int type.
        /// </summary>
		public Result GetMin(out Int64 Min_ret)
		{
			return DLL.JCL_Feature_GetMin_Int(hdl, out Min_ret);
		}

        /// <summary>
        /// Wrapped JCL_Feature_GetInc for double type values.
        /// </summary>
        public Result GetInc(out double Inc_ret)
		{
			return DLL.JCL_Feature_GetInc(hdl, out Inc_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetInc for Int type.
        /// </summary>
		public Result GetInc(out Int64 Inc_ret)
		{
			return DLL.JCL_Feature_GetInc_Int(hdl, out Inc_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetNumEnumEntries.
        /// </summary>
        public int NumEnumEntries
		{
			get
			{
				return DLL.JCL_Feature_GetNumEnumEntries(hdl);
			}
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetEnumEntryAt.
        /// </summary>
        public EnumEntry GetEnumEntry(int index)
        {
            // A new EnumEntry wraps whatever pointer comes back, so an out-of-range index or
            // unknown name still returns an object rather than null.
            IntPtr p = DLL.JCL_Feature_GetEnumEntryAt(hdl, index);
			return new EnumEntry(p);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetEnumEntry.
        /// </summary>
        public EnumEntry GetEnumEntry(string name)
        {
            IntPtr p = DLL.JCL_Feature_GetEnumEntry(hdl, name);
            return new EnumEntry(p);
		}
        /// <summary>
        /// Wrapped JCL_Feature_GetEnumEntryByValue.
        /// </summary>
		public EnumEntry GetEnumEntryByValue(Int64 value)
        {
            IntPtr p = DLL.JCL_Feature_GetEnumEntryByValue(hdl, value);
            return new EnumEntry(p);
		}

        /// <summary>
        /// Wrapped JCL_Feature_Execute.
        /// </summary>
		public Result Execute()
		{
			return DLL.JCL_Feature_Execute(hdl);
		}
        /// <summary>
        /// Wrapped JCL_Feature_IsExecuteDone.
        /// </summary>
		public bool IsExecuteDone(out Result result_ret)
		{
			// The bool reports completion while result_ret carries the outcome of the command, so
			// both need checking.
			return DLL.JCL_Feature_IsExecuteDone(hdl, out result_ret);
		}
        /// <summary>
        /// Wrapped JCL_Feature_IsExecuteDone.
        /// </summary>
        public bool IsExecuteDone()
		{
			Result r;
			// The command's Result is read and dropped; use the other overload when the outcome
			// matters.
			return DLL.JCL_Feature_IsExecuteDone(hdl, out r);
		}
    }
}
