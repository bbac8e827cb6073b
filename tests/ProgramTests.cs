/*
 * Drives the program as a user would, through an App helper around Form1. Tests click named
 * buttons, select grid rows and files, answer message boxes and poll with Until for work that ends
 * later. They then read labels, grid columns, model state and the saved Settings. App.Loaded
 * starts with the saved producer, cameras and update files already shown, while new App starts
 * empty or from the settings its lambda sets. Work that touches the form or Settings goes through
 * App.UI.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GenICamFWUpdate.Properties;
using RalreRen;
using Xunit;

namespace Tests
{
    /// <summary> The program's jobs through Form1 and its panels, as a user does them. </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Designer names of the grid columns read below. VersionTo is gridDevice's column for the
        /// version the chosen file brings, and FileVersion is gridFile's version column.
        /// </summary>
        const string ModelName = "modelNameDataGridViewTextBoxColumn", Serial = "serialNumberDataGridViewTextBoxColumn",
            VersionTo = "dataGridViewTextBoxColumn1", FileName = "filenameDataGridViewTextBoxColumn", FileVersion = "versionDataGridViewTextBoxColumn1";

        [Fact]
        public void StartRestoresSavedProducerCamerasAndFiles()
        {
            using (var app = App.Loaded())
            {
                Assert.Equal("TransportLayer = U3V : RalreRen stand-in producer", app.Find<Label>("labTLProd").Text);
                // The fourth camera shows no serial; its row in the search test below is the one
                // that could not be opened.
                Assert.Equal(new[] { "1001", "1002", "2001", "" }, app.Rows("gridDevice", Serial).Select(r => r[0]));
                Assert.Equal("Ready", app.Find<Label>("labStatus").Text);
                Assert.True(app.Get(f => f.MainPanel.Visible));
            }
        }

        [Fact]
        public void SelectProducerOpensItAndSavesTheChoice()
        {
            using (var app = new App())
            {
                // With the model's TransportFile already set, the load button opens that producer,
                // and Until waits for the label because the load ends after Click returns.
                App.UI(() => app.Form.Model.TransportFile = App.Producer);
                app.Click("btnLoadCTI");
                app.Until(() => app.Find<Label>("labTLProd").Text == "TransportLayer = U3V : RalreRen stand-in producer");
                // Opening the producer also writes its path into the saved settings.
                Assert.Equal(App.Producer, App.UI(() => Settings.Default.TransportFile));
            }
        }

        [Fact]
        public void ProducerThatFailsShowsTheErrorAndNoProducer()
        {
            using (var app = App.Loaded())
            {
                // An update file is not a producer, so the open fails with one error dialog, the
                // producer label reset and an emptied camera grid.
                App.UI(() => app.Form.MainPanel.OpenTransport(App.Updates + "/RC-100_1.1.0.guf"));
                Assert.Equal(1, app.Dialogs);
                Assert.Equal("(not selected)", app.Find<Label>("labTLProd").Text);
                Assert.Empty(app.Rows("gridDevice", ModelName));
            }
        }

        [Fact]
        public void SearchCameraListsTheCamerasAndOneThatFailedStandsInRed()
        {
            using (var app = new App())
            {
                App.UI(() => app.Form.MainPanel.OpenTransport(App.Producer));
                Assert.Empty(app.Rows("gridDevice", ModelName));
                app.Click("btnSearchCamera");
                // Opening the producer alone lists no cameras; the search fills four rows, and
                // Until waits for both the rows and the Ready status.
                app.Until(() => app.Rows("gridDevice", ModelName).Length == 4 && app.Find<Label>("labStatus").Text == "Ready");
                var rows = app.Rows("gridDevice", ModelName, "Status", "locationDataGridViewTextBoxColumn", Serial, "UserDefinedName", "Version");
                Assert.Equal(new[] { "RC-100", "OK", "IF00 : Dev00", "1001", "left", "1.0.0" }, rows[0]);
                // The busy camera shows its model, its AccessDenied status and its location, but a
                // blank serial, name and version.
                Assert.Equal(new[] { "RC-200", "AccessDenied", "IF01 : Dev01", "", "", "" }, rows[3]);
                var grid = app.Find<DataGridView>("gridDevice");
                // Reading FormattedValue first raises the grid's cell formatting, so a colour set
                // while formatting is in place when ForeColor is read.
                Assert.Equal(Color.Red, App.UI(() => { var v = grid.Rows[3].Cells[0].FormattedValue; return grid.Rows[3].DefaultCellStyle.ForeColor; }));
                Assert.NotEqual(Color.Red, App.UI(() => { var v = grid.Rows[0].Cells[0].FormattedValue; return grid.Rows[0].DefaultCellStyle.ForeColor; }));
            }
        }

        [Fact]
        public void SelectFolderScansItForUpdateFilesAndSavesIt()
        {
            using (var app = new App())
            {
                App.UI(() => app.Form.Model.UpdateFileDir = App.Updates);
                app.Click("btnSelectFile");
                // With UpdateFileDir set, the scan covers that folder and its subfolders, as the
                // RC-200/ path below shows; Until waits for the count.
                app.Until(() => app.Find<Label>("labNumFile").Text == "4 files");
                var rows = app.Rows("gridFile", FileName, FileVersion, "descriptionDataGridViewTextBoxColumn", "releaseNotesURLDataGridViewTextBoxColumn");
                Assert.Contains(new[] { "RC-200/RC-200_2.1.0.guf", "2.1.0", "RC-200 firmware 2.1.0", "http://localhost/releasenotes/RC-200_2.1.0.html" }, rows);
                // Scan order is not fixed, so the versions are sorted and the file row above is
                // matched with Contains.
                Assert.Equal(new[] { "1.1.0", "1.2.0", "2.1.0", "2.2.0" }, rows.Select(r => r[1]).OrderBy(v => v));
                Assert.Equal(App.Updates, App.UI(() => Settings.Default.UpdateFileDir));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task AbortStopsTheScan()
        {
            // 100 folders of 5 copies give 500 files, enough that Abort lands while the scan still
            // runs.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            for (int d = 0; d < 100; d++)
            {
                Directory.CreateDirectory(Path.Combine(dir, "d" + d));
                for (int f = 0; f < 5; f++)
                {
                    File.Copy(Path.Combine(App.Updates, "RC-100_1.1.0.guf"), Path.Combine(dir, "d" + d, f + ".guf"));
                }
            }
            using (var app = new App())
            {
                // SearchUpdateFiles returns a task that keeps running, and the abort button is
                // visible while it does.
                var scan = App.UI(() => app.Form.MainPanel.SearchUpdateFiles(dir));
                Assert.True(app.Find<Button>("btnAbort").Visible);
                app.Click("btnAbort");
                await scan;
                // Once aborted, the scan keeps fewer than all 500 files; the range also accepts
                // none.
                Assert.InRange(app.Get(f => f.Model.UpdateFiles.Count), 0, 499);
                Assert.False(app.Find<Button>("btnAbort").Visible);
            }
        }

        [Fact]
        public void SelectedCamerasKeepTheFilesEachAcceptsAndShowReleaseNotes()
        {
            using (var app = App.Loaded())
            {
                app.Select("gridDevice", 0);
                // Camera 0, an RC-100 at 1.0.0, fits two of the four files, and the label counts
                // the matches against the total.
                Assert.Equal("Match 2 files (Total 4)", app.Find<Label>("labNumFile").Text);
                app.SelectFile("1.2.0");
                // The release notes box shows the selected file's notes with CRLF line breaks.
                Assert.Equal("Version 1.2.0\r\n- Adds 12-bit pixel formats", app.Find<TextBox>("txtReleaseNotes").Text);

                app.Select("gridDevice", 1);
                // Camera 1 is already at 1.1.0. With chkVerCheck on, the file of its own version
                // is hidden, which leaves only 1.2.0.
                Assert.Equal(new[] { "1.2.0" }, app.Rows("gridFile", FileVersion).Select(r => r[0]));
                var hideSame = app.Find<CheckBox>("chkVerCheck");
                App.UI(() => hideSame.Checked = false);
                Assert.Equal(new[] { "1.1.0", "1.2.0" }, app.Rows("gridFile", FileVersion).Select(r => r[0]).OrderBy(v => v));

                app.Select("gridDevice", 0, 2);
                // An RC-100 and an RC-200 selected together share no file, so nothing matches.
                Assert.Equal("Match 0 files (Total 4)", app.Find<Label>("labNumFile").Text);
            }
        }

        [Fact]
        public void CameraThatCannotBeOpenedGetsNoFile()
        {
            using (var app = App.Loaded())
            {
                app.Select("gridDevice", 3);
                // The busy camera's file list is not filtered, and the add button stays off
                // whatever file is picked.
                Assert.Equal("4 files", app.Find<Label>("labNumFile").Text);
                app.SelectFile("2.1.0");
                Assert.False(app.Find<Button>("btnAddCamera").Enabled);
            }
        }

        [Fact]
        public void CamerasJoinAndLeaveTheUpdateList()
        {
            using (var app = App.Loaded())
            {
                // Execute needs at least one camera that has a file.
                Assert.False(app.Find<Button>("btnExec").Enabled);
                app.Select("gridDevice", 0, 1);
                app.SelectFile("1.2.0");
                app.Click("btnAddCamera");
                var rows = app.Rows("gridDevice", "UpdateFile", VersionTo);
                // Row 1 now shows the chosen file and its version, while row 2, which was not
                // selected, stays blank.
                Assert.Equal(new[] { "Ralre_1.2.0_2.2.0.guf", "1.2.0" }, rows[1]);
                Assert.Equal(new[] { "", "" }, rows[2]);
                Assert.True(app.Find<Button>("btnExec").Enabled);

                // Unselecting returns the file list to all files and turns Remove off.
                app.Click("btnUnselect");
                Assert.Equal("4 files", app.Find<Label>("labNumFile").Text);
                Assert.False(app.Find<Button>("btnRemoveCamera").Enabled);

                app.Select("gridDevice", 0);
                app.Click("btnRemoveCamera");
                Assert.Equal("", app.Rows("gridDevice", "UpdateFile")[0][0]);
                // Camera 1 still has its file, so Execute stays on until that file is removed too.
                Assert.True(app.Find<Button>("btnExec").Enabled);
                app.Select("gridDevice", 1);
                app.Click("btnRemoveCamera");
                Assert.False(app.Find<Button>("btnExec").Enabled);
            }
        }

        [Fact]
        public void ReleaseNotesLinkOpensTheProgramsBrowserWindow()
        {
            using (var app = App.Loaded())
            {
                var grid = app.Find<DataGridView>("gridFile");
                App.UI(() =>
                {
                    var cell = grid.Rows[0].Cells["releaseNotesURLDataGridViewTextBoxColumn"];
                    // OnCellClick is protected, so reflection raises the click on the first file's
                    // link cell.
                    typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, 0) });
                });
                string url = app.Rows("gridFile", "releaseNotesURLDataGridViewTextBoxColumn")[0][0];
                // WebForm.OpenURL sets the window title to the URL, so a visible WebForm with that
                // title shows the page was opened.
                Assert.True(App.UI(() => Application.OpenForms.OfType<GenICamFWUpdate.WebForm>().Any(w => w.Visible && w.Text == url)));
            }
        }

        [Fact]
        public void ChangingCamerasWithAnUpdateListAsksFirst()
        {
            using (var app = App.Loaded())
            {
                app.Select("gridDevice", 2);
                app.SelectFile("2.1.0");
                app.Click("btnAddCamera");

                // Answer sets the reply to the next question; No leaves the update list and the
                // cameras as they were.
                app.Answer("No");
                app.Click("btnSearchCamera");
                Assert.Equal(1, app.Dialogs);
                Assert.True(app.Get(f => f.Model.CheckUpdateListExists()));

                app.Answer("Yes");
                app.Click("btnSearchCamera");
                // Yes clears the update list and searches again; the wait covers the second
                // dialog, the Ready status and all four rows.
                app.Until(() => app.Dialogs == 2 && app.Find<Label>("labStatus").Text == "Ready" && app.Rows("gridDevice", "UpdateFile").Length == 4);
                Assert.False(app.Get(f => f.Model.CheckUpdateListExists()));
                Assert.Equal("", app.Rows("gridDevice", "UpdateFile")[2][0]);
            }
        }

        [Fact]
        public void LogGoesBesideTheXMLCacheFolderAtTheChosenLevel()
        {
            // The lambda sets the saved settings the App starts from, here a producer and the Info
            // log level.
            using (var app = new App(s => { s.TransportFile = App.Producer; s.LogLevel = LogLevel.Info; }))
            {
                app.Until(() => app.Form.Model.Devices.Count == 4);
                string logFile = app.Get(f => f.Model.LogFilename).Replace('\\', '/');
                // The log folder is named log and sits in the same parent folder as the XML cache
                // folder.
                Assert.Equal(Path.Combine(Path.GetDirectoryName(Lib.XMLCacheDir), "log"), Path.GetDirectoryName(logFile));
                Assert.Contains("Open producer " + App.Producer, File.ReadAllText(logFile));
            }
        }

        static string[][] updateRows(App app)
        {
            // The six columns checked below: model, serial, current version, target version, state
            // and message.
            return app.Rows("gridUpdate", "colModelName", "colSerialNumber", "colVersion", "colVersionTo", "colState", "colMessage");
        }

        [Fact]
        public void ExecuteUpdateUpdatesTheListedCamerasAndLeadsBackToTheNewVersions()
        {
            // A copy of the producer is used because an update keeps the camera's new version for
            // the rest of the process and would change what other tests see.
            using (var app = App.Loaded(Samples.TempCopy(App.Producer)))
            {
                app.Select("gridDevice", 0);
                app.SelectFile("1.2.0");
                app.Click("btnAddCamera");
                app.Select("gridDevice", 2);
                app.SelectFile("2.1.0");
                app.Click("btnAddCamera");
                app.Click("btnExec");
                Assert.True(app.Get(f => f.UpdatePanel.Visible));
                // Before Start, the state and message are blank and the target version comes from
                // the chosen file.
                Assert.Equal(new[] { "RC-100", "1001", "1.0.0", "1.2.0", "", "" }, updateRows(app)[0]);

                app.Click("btnStart");
                // An enabled Back button is taken as the sign that the update has ended.
                app.Until(() => app.Find<Button>("btnUpdateBack").Enabled);
                Assert.All(updateRows(app), r => Assert.Equal("Success", r[4]));
                Assert.Equal("Updated to version 2.1.0", updateRows(app)[1][5]);
                Assert.Equal("Update finished (2 / 2 cameras)", app.Find<Label>("labStatus").Text);
                // Start stays off after the run because updated is set.
                Assert.False(app.Find<Button>("btnStart").Enabled);

                app.Click("btnUpdateBack");
                // Back searches again, and the cameras now report 1.2.0 and 2.1.0; camera 1 keeps
                // 1.1.0 and the busy camera stays blank.
                app.Until(() => app.Get(f => f.MainPanel.Visible) && app.Rows("gridDevice", "Version").Select(r => r[0]).SequenceEqual(new[] { "1.2.0", "1.1.0", "2.1.0", "" }));
            }
        }

        [Fact]
        public void UpdateThatFailsShowsErrorWhileTheOtherSucceeds()
        {
            using (var app = App.Loaded(Samples.TempCopy(App.Producer)))
            {
                app.Select("gridDevice", 0, 1);
                app.SelectFile("1.2.0");
                app.Click("btnAddCamera");
                // The program offers only fitting files: the file is swapped on the model for one that doesn't fit.
                App.UI(() => app.Form.Model.Devices[1].SelectedUpdateFile = app.Form.Model.UpdateFiles.Single(f => f.Version == "2.1.0"));
                app.Click("btnExec");
                app.Click("btnStart");
                app.Until(() => app.Find<Button>("btnUpdateBack").Enabled);
                var rows = updateRows(app);
                Assert.Equal("Success", rows[0][4]);
                // The failing camera's row shows Error with the updater's message, while camera 0
                // succeeds in the same run.
                Assert.Equal(new[] { "Error", "The update file does not fit the camera" }, rows[1].Skip(4));
            }
        }

        [Fact]
        public void SettingsAppliedReachTheModelAndTheSavedSettings()
        {
            using (var app = App.Loaded())
            {
                app.Click("btnSettings");
                Assert.True(app.Get(f => f.SettingPanel.Visible));
                // The device timeout starts at 10.
                Assert.Equal(10, App.UI(() => app.Find<NumericUpDown>("numDeviceTimeout").Value));
                App.UI(() =>
                {
                    app.Find<NumericUpDown>("numInterfaceTimeout").Value = 3;
                    app.Find<NumericUpDown>("numDeviceTimeout").Value = 4;
                    app.Find<ComboBox>("cmbLogLevel").SelectedItem = LogLevel.None;
                });
                app.Click("btnApply");

                Assert.True(app.Get(f => f.MainPanel.Visible));
                // Apply returns to the main panel and copies both timeouts into the model and the
                // saved settings.
                Assert.Equal(new[] { 3, 4 }, app.Get(f => new[] { f.Model.SearchInterfaceTimeout, f.Model.SearchDeviceTimeout }));
                Assert.Equal(new object[] { 3, 4, LogLevel.None }, App.UI(() => new object[] { Settings.Default.SearchInterfaceTimeout, Settings.Default.SearchDeviceTimeout, Settings.Default.LogLevel }));
                // None stops the log: opening the producer again writes nothing.
                string logFile = app.Get(f => f.Model.LogFilename).Replace('\\', '/');
                long length = new FileInfo(logFile).Length;
                App.UI(() => app.Form.MainPanel.OpenTransport(App.Producer));
                // An unchanged file length shows that nothing was logged.
                Assert.Equal(length, new FileInfo(logFile).Length);
            }
        }

        [Fact]
        public void SettingsLeftWithoutApplyingStayAsTheyWere()
        {
            using (var app = App.Loaded())
            {
                app.Click("btnSettings");
                App.UI(() => app.Find<NumericUpDown>("numInterfaceTimeout").Value = 3);
                app.Click("btnSettingBack");
                // Back without Apply discards the edit, so the model and the settings both keep
                // 10.
                Assert.True(app.Get(f => f.MainPanel.Visible));
                Assert.Equal(10, app.Get(f => f.Model.SearchInterfaceTimeout));
                Assert.Equal(10, App.UI(() => Settings.Default.SearchInterfaceTimeout));
            }
        }
    }
}
