using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Avatar.Tests
{
    /// <summary>
    /// Each test that derives from this starts on a fresh copy of the shipped Data.mdb and Config.ini
    /// and ends with every form it left open closed, and no closed main window left in FrmMain.Instance (the owner of print previews).
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected ProgramTest() { Harness.Reset(); }

        public virtual void Dispose() { Harness.CloseForms(); FrmMain.Instance = null; }
    }

    public static class Harness
    {
        public static readonly string Dir = Application.StartupPath;

        // The runner's test AppDomain reports BaseDirectory without its trailing separator under Mono, so the
        // program's default "BaseDirectory + Config.ini" would name a file beside the folder instead of in it.
        static Harness() { IniHelper.DefaultFile = Path.Combine(Dir, "Config.ini"); }

        public static void Reset()
        {
            File.Copy(Path.Combine(Dir, "Data.mdb.seed"), Path.Combine(Dir, "Data.mdb"), true);
            File.Copy(Path.Combine(Dir, "Config.ini.seed"), Path.Combine(Dir, "Config.ini"), true);
        }

        public static void CloseForms()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        /// <summary>
        /// Runs action while a timer answers each modal box or dialog that opens: a message box gets answer,
        /// any other modal form is handed to onDialog (default: closed with answer). Returns the message boxes' texts.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = answer;
                    }
                    else if (onDialog != null) onDialog(f);
                    else f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
