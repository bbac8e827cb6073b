/*
 * Defines a DataSet with two typed tables whose columns are built in code. Each table has an
 * Add...Row method that fills a row by column position, and a row class that exposes the few
 * columns the code reads or changes. The tables override NewRowFromBuilder and GetRowType so that
 * rows created through Rows.Add are of the typed row class, which lets the Add...Row methods cast
 * their result.
 */
using System;
using System.Data;

namespace GenICamFWUpdate.GUI
{
    /// <summary>
    /// Typed DataSet behind MainPanel's grids: a DeviceTable row per camera and a FileTable row per
    /// updater, each holding its DeviceInfo or UpdateFileInfo in the "Data" column.
    /// </summary>
    public class MainPanelDataSet : DataSet
    {
        public MainPanelDataSet()
        {
            DeviceTable = new DeviceTableDataTable();
            FileTable = new FileTableDataTable();
            Tables.Add(DeviceTable);
            Tables.Add(FileTable);
        }

        public DeviceTableDataTable DeviceTable { get; private set; }
        public FileTableDataTable FileTable { get; private set; }

        /// <summary> Adds the columns in the order of the Add...Row parameters. </summary>
        private static void addColumns(DataTable table, string[] names, Type[] types)
        {
            // names and types are parallel arrays: column i gets names[i] and types[i], so types
            // must be at least as long as names.
            for (int i = 0; i < names.Length; i++)
            {
                table.Columns.Add(names[i], types[i]);
            }
        }

        public class DeviceTableDataTable : TypedTableBase<DeviceTableRow>
        {
            public DeviceTableDataTable()
            {
                TableName = "DeviceTable";
                // This order fixes the positions AddDeviceTableRow passes to Rows.Add; moving a
                // column here means changing that call too.
                addColumns(this,
                    new[] { "Index", "ModelName", "Status", "Version", "SerialNumber", "UserDefinedName", "Location", "UpdateFile", "VersionTo", "Data" },
                    new[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(object) });
            }

            public DeviceTableRow AddDeviceTableRow(int Index, string ModelName, string Status, string Version, string SerialNumber,
                string UserDefinedName, string Location, string UpdateFile, string VersionTo, object Data)
            {
                // Rows.Add with values creates the row, fills the columns by position and appends
                // it; the cast holds because NewRowFromBuilder builds a DeviceTableRow.
                return (DeviceTableRow)Rows.Add(Index, ModelName, Status, Version, SerialNumber, UserDefinedName, Location, UpdateFile, VersionTo, Data);
            }

            protected override Type GetRowType() { return typeof(DeviceTableRow); }
            /// <summary>
            /// Called by the table whenever it creates a row, including inside Rows.Add and NewRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DeviceTableRow(builder); }
        }

        public class DeviceTableRow : DataRow
        {
            internal DeviceTableRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The as cast turns a DBNull cell into null instead of throwing.
            /// </summary>
            public string UpdateFile { get { return this["UpdateFile"] as string; } set { this["UpdateFile"] = value; } }
            public string VersionTo { get { return this["VersionTo"] as string; } set { this["VersionTo"] = value; } }
            /// <summary>
            /// There is no setter, so Data is set only when the row is added.
            /// </summary>
            public object Data { get { return this["Data"]; } }
        }

        public class FileTableDataTable : TypedTableBase<FileTableRow>
        {
            public FileTableDataTable()
            {
                TableName = "FileTable";
                // Visible is the one bool column; as with the device table, this order must follow
                // the parameters of AddFileTableRow.
                addColumns(this,
                    new[] { "Index", "Selected", "Filename", "Version", "Description", "ReleaseNotesURL", "Visible", "Data" },
                    new[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(object) });
            }

            public FileTableRow AddFileTableRow(int Index, string Selected, string Filename, string Version, string Description,
                string ReleaseNotesURL, bool Visible, object Data)
            {
                return (FileTableRow)Rows.Add(Index, Selected, Filename, Version, Description, ReleaseNotesURL, Visible, Data);
            }

            protected override Type GetRowType() { return typeof(FileTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FileTableRow(builder); }
        }

        public class FileTableRow : DataRow
        {
            internal FileTableRow(DataRowBuilder builder) : base(builder) { }

            public string Selected { get { return this["Selected"] as string; } set { this["Selected"] = value; } }
            /// <summary>
            /// Unboxing needs a bool in the cell, which AddFileTableRow's bool parameter always
            /// stores.
            /// </summary>
            public bool Visible { get { return (bool)this["Visible"]; } set { this["Visible"] = value; } }
            public object Data { get { return this["Data"]; } }
        }
    }
}
