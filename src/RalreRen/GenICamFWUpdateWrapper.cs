/*
 * Declares enumerations for result codes, firmware-update callback stages, log attributes and
 * levels, feature access modes and statuses, and node types, with no logic or shared state.
 */
using System;

namespace RalreRen
{
    /// <summary>
    /// Members take implicit int values in declaration order from 0, so OK is 0 and AccessError is
    /// 11; inserting or reordering members shifts every later value.
    /// </summary>
    public enum Result 
    { 
        OK,
        UnknownError,
        InvalidObject,
        InvalidArgs,
        InvalidFile,
        NotOpened,
        StillOpened,
        IOError,
        NotImplemented,
        AccessDenied,
        Timeout,
        AccessError
    };

    public enum FWUpdateCallbackType
    {
        Begin,
        Step,
        Partial,
        Success,
        Error
    };

    public enum LogAttr
    {
        Location,
        Timestamp
    };

    /// <summary>
    /// Values rise from None (0) to All (6).
    /// </summary>
    public enum LogLevel
    {
        None,
        Critical,
        Error,
        Warning,
        Info,
        Debug,
        All
    };

    // P_AccessMode
    public enum AccessMode
    {
        NI, // Not implemented
        NA, // Not available
        WO, // Write Only
        RO, // Read Only
        RW  // Read Write
    };

    // IIDC_P_CurrentAccessStatus
    public enum AccessStatus
    {
        Unknown,
        ReadWrite,
        ReadOnly,
        NoAccess,
        Busy,
        OpenReadWrite,
        OpenReadonly
    };

    public enum NodeType
    {
        Unknown,
        Integer,
        Enumeration,
        Float,
        Boolean,
        String,
        Command,
        EnumEntry
    };

}
