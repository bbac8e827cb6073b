using System;
using System.Linq;
using System.Text;

namespace RalreRen
{
    /// <summary>
    /// Static entry points for library-wide settings; Init must run before any other call into the
    /// library.
    /// </summary>
    public static class Lib
    {
        /// <summary>
        /// Gets current version numbers of JCL library.
        /// </summary>
		public static void GetVersion(out int major, out int minor, out int subminor)
		{
			// Each part of the version is a separate native call selected by 0, 1 and 2, e.g. 3, 1
			// and 7 give 3.1.7.
			major = DLL.JCL_GetVersion(0);
			minor = DLL.JCL_GetVersion(1);
			subminor = DLL.JCL_GetVersion(2);
		}
        
        /// <summary>
        /// Initialize/Load the JCL library.
        /// It must be called first ever before using any other functions in JCL.
        /// </summary>
        public static void Init()
        {
            DLL.JCL_LibInit();
		}

        /// <summary>
        /// Gets/Sets XML caching directory.
        /// If the returned string length is 0, the xml caching directory has not been set.
        /// </summary>
        public static string XMLCacheDir
        {
			get
			{
				// An empty string from GetString means no cache directory has been set.
				IntPtr p = DLL.JCL_GetXMLCacheDir();
                return DLL.GetString(p);
            }
			set
			{
				DLL.JCL_SetXMLCacheDir(value);
			}

        }
        /// <summary>
        /// Enables/Disables downloading XML file from IP capable device.
        /// Default value is false.
        /// If current value is set as true, CTI uses XML from specified cache directory.
        /// Any device without XML file in the cache dir is going to be unavailable.
        /// </summary>
        public static bool XMLCacheEnable
        {
			// When enabled, devices without an XML file in the cache directory become unavailable,
			// so set XMLCacheDir first.
			get
			{
				return DLL.JCL_GetXMLCacheEnable();
			}
			set
			{
				DLL.JCL_SetXMLCacheEnable(value);
			}
        }

		/// <summary>
		/// Gets/Sets the current log level. 
		/// </summary>
		public static LogLevel LogLevel
		{
			get
			{
				return DLL.JCL_GetLogLevel();
			}
			set
			{
				DLL.JCL_SetLogLevel(value);
			}
		}
		/// <summary>
		/// Sets the log attribute.
		/// The attribute is applies to both debug logging and message logging.
		/// Predefined attributes such as LOG_FILE, LOG_STDOUT, and LOG_FUNC_CALLBACK are available.
		/// </summary>
		public static void SetLogAttr(LogAttr attr, bool enable)
		{
			// Attributes are toggled one at a time; enabling one does not clear the others.
			DLL.JCL_SetLogAttr(attr, enable);
		}
		/// <summary>
		/// Returns flag whether the specified log attribute is enabled or not. 
		/// </summary>
		/// <param name="attr">log attribute</param>
		public static bool GetLogAttr(LogAttr attr)
		{
			return DLL.JCL_GetLogAttr(attr);
		}
        /// <summary>
        /// Starts the logging for specified log file.
        /// Initial log level is LOG_ALL.
        /// </summary>
        /// <param name="file"> is an absolute path to a log file</param>
        /// <param name="append"> determines appending log message into the file</param>
		public static Result StartLog(string file, bool append = true)
		{
			// Defaults to appending, so repeated runs keep adding to the same file unless append
			// is false.
			return DLL.JCL_StartLog(file, append);
		}
        /// <summary>
        /// Stops the logging.
        /// It is not essential as it is simply related to logging.
        /// When you decide to stop the logging and set a new log file, call this function first to close the log file.
        /// </summary>
		public static Result StopLog()
		{
			// Call before StartLog with a new file so the previous log file is closed.
			return DLL.JCL_StopLog();
		}
        /// <summary>
        /// set connection speed to Mbps. 0 to disable
        /// default is 0
        /// </summary>
        /// <remarks> hidden api for debug purpose.</remarks>
        public static void SetAccessWait(int bps)
        {
            // The value goes straight to the native library; 0 turns the wait off and is the
            // default.
            DLL.JCL_SetAccessWait(bps);
        }
	}
}
