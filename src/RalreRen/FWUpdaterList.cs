using System;

namespace RalreRen
{
    /// <summary>
    /// The updaters of one firmware update file (*.guf).
    /// </summary>
    public class FWUpdaterList : IDisposable
    {
        // ---------- private data ----------
        private IntPtr hdl;

        // ---------- constructor / destructor ----------

        /// <summary>Opens the update file. A file that does not open gives an empty list.</summary>
        public FWUpdaterList(string gufFile)
        {
            DLL.JCL_OpenFWUpdaterList(gufFile, out hdl);
        }
        ~FWUpdaterList()
        {
            Dispose();
        }

        // ---------- IDisposable ----------
        public void Dispose()
        {
            if (hdl != IntPtr.Zero)
            {
                DLL.JCL_FWUpdaterList_Delete(hdl);
                hdl = IntPtr.Zero;
            }
        }

        // ---------- access ----------
        public int NumUpdaters { get { return DLL.JCL_FWUpdaterList_GetCount(hdl); } }

        // ---------- operations ----------
        /// <summary>
        /// Takes the updater at index out of the list, so that it outlives the list; the caller
        /// disposes it.
        /// </summary>
        public FWUpdater MoveUpdater(int index) { return new FWUpdater(DLL.JCL_FWUpdaterList_MoveUpdater(hdl, index)); }
    }
}
