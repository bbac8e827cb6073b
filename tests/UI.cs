using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GenICamFWUpdate;
using GenICamFWUpdate.Properties;

namespace Tests
{
    /// <summary>
    /// The program as a user meets it: Form1 shown on one UI thread, which the tests drive through
    /// Invoke, with modal dialogs answered as they come.
    /// </summary>
    internal sealed class App : IDisposable
    {
        public static readonly string Producer = Samples.Producer;
        public static readonly string Updates = Samples.Updates;

        static Control marshal;
        static string[] answer;
        static int dialogs;
        static readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

        static App()
        {
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                // The class's own statics wait for this constructor: only locals until ready.
                control = new Control();
                control.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        var button = buttons(dialog).FirstOrDefault(b => answer.Contains(b.Text));
                        // A dialog is answered once; it may stay open for another tick.
                        if (button != null && answered.Add(dialog))
                        {
                            dialogs++;
                            button.PerformClick();
                        }
                    }
                };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = control;
        }

        static System.Collections.Generic.IEnumerable<Button> buttons(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => buttons(c)).Concat(control.Controls.OfType<Button>());
        }

        public Form1 Form;

        /// <summary> Starts the program on saved settings that the caller sets. </summary>
        public App(Action<Settings> saved = null)
        {
            UI(() =>
            {
                var settings = Settings.Default;
                settings.TransportFile = settings.UpdateFileDir = "";
                settings.SearchInterfaceTimeout = settings.SearchDeviceTimeout = 10;
                settings.LogLevel = RalreRen.LogLevel.Info;
                saved?.Invoke(settings);
                settings.Save();
                dialogs = 0;
                answer = new[] { "OK", "Open" };
                Form = new Form1();
                Form.Show();
            });
        }

        /// <summary> Starts on the sample producer and update files, and waits until both are shown. </summary>
        public static App Loaded(string producer = null)
        {
            var app = new App(s => { s.TransportFile = producer ?? Producer; s.UpdateFileDir = Updates; });
            app.Until(() => app.Find<Label>("labNumFile").Text == "4 files" && app.Form.Model.Devices.Count == 4);
            return app;
        }

        public static T UI<T>(Func<T> f) { return (T)marshal.Invoke(f); }
        public static void UI(Action a) { marshal.Invoke(a); }

        /// <summary> The button that answers modal dialogs from now on. </summary>
        public void Answer(string button)
        {
            UI(() => answer = new[] { button });
        }
        public int Dialogs { get { return UI(() => dialogs); } }

        public T Find<T>(string name) where T : Control
        {
            return UI(() => (T)Form.Controls.Find(name, true).Single());
        }

        public void Click(string name)
        {
            var button = Find<Button>(name);
            UI(() => button.PerformClick());
        }

        public T Get<T>(Func<Form1, T> f) { return UI(() => f(Form)); }

        /// <summary> Waits until the condition holds on the UI thread. </summary>
        public void Until(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!UI(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        /// <summary> Rows of a grid as the user sees them: each visible row's cell texts by column name. </summary>
        public string[][] Rows(string grid, params string[] columns)
        {
            var g = Find<DataGridView>(grid);
            return UI(() => g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .Select(r => columns.Select(c => Convert.ToString(r.Cells[c].Value)).ToArray()).ToArray());
        }

        /// <summary> Selects grid rows as a user does; a file row is found by its version. </summary>
        public void Select(string grid, params int[] rows)
        {
            var g = Find<DataGridView>(grid);
            UI(() =>
            {
                g.ClearSelection();
                foreach (int r in rows) g.Rows[r].Selected = true;
            });
        }
        public void SelectFile(string version)
        {
            var versions = Rows("gridFile", "versionDataGridViewTextBoxColumn1").Select(r => r[0]).ToList();
            Select("gridFile", versions.IndexOf(version));
        }

        public void Dispose()
        {
            UI(() => Form.Close());
        }
    }
}
