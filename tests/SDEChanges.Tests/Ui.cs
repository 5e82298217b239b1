using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDEChanges.Tests
{
    /// <summary>Drives MainForm as a person would: its buttons, its modal boxes and the catalog dialogs.</summary>
    static class Ui
    {
        public static readonly string Sample = Path.Combine(FindUp("stubs"), "sample", "kaart.sde");

        static string FindUp(string Name)
        {
            string Dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Dir, Name))) Dir = Path.GetDirectoryName(Dir);
            return Path.Combine(Dir, Name);
        }

        /// <summary>Runs Body on a thread of its own, as the program's UI thread.</summary>
        public static void Run(Action Body)
        {
            Exception Error = null;
            Thread T = new Thread(() => { try { Body(); } catch (Exception E) { Error = E; } });
            T.SetApartmentState(ApartmentState.STA);
            T.Start();
            T.Join();
            if (Error != null) ExceptionDispatchInfo.Capture(Error).Throw();
        }

        public static MainForm Shown()
        {
            MainForm F = new MainForm();
            F.Show();
            Application.DoEvents();
            return F;
        }

        /// <summary>A shown form with the class and a new database picked, the period from 1 Feb 2026 up to now.</summary>
        public static MainForm Ready(string Db, string ClassFile)
        {
            MainForm F = Shown();
            Click(F, "FeatureClassButton", ClassFile);
            Click(F, "OutDatabaseButton", Db);
            Get<DateTimePicker>(F, "StartDatePicker").Value = new DateTime(2026, 2, 1);
            return F;
        }

        public static readonly string Roads = Path.Combine(Sample, "GIS.TEED.tsv");

        public static T Get<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Owner);
        }

        /// <summary>
        /// Clicks the form's named button. Each modal window that opens meanwhile takes the next
        /// answer: a message box is read and closed, a file dialog is given the path (null
        /// cancels). Returns the message boxes' texts.
        /// </summary>
        public static List<string> Click(Form F, string Button, params string[] Answers)
        {
            return Answer(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Button>(F, Button), new object[] { EventArgs.Empty }), Answers);
        }

        public static List<string> Answer(Action Act, params string[] Answers)
        {
            List<string> Messages = new List<string>();
            Dictionary<Form, int> Seen = new Dictionary<Form, int>();
            int Next = 0;
            using (System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                Timer.Tick += (s, e) =>
                {
                    foreach (Form Open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (Open is MainForm || !Open.Visible) continue;
                        // A window is answered on the tick after it shows, once it has set itself up.
                        Seen[Open] = Seen.ContainsKey(Open) ? Seen[Open] + 1 : 1;
                        if (Seen[Open] != 2) continue;
                        FieldInfo Text = Open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (Text != null)
                        {
                            Messages.Add((string)Text.GetValue(Open));
                            Open.Close();
                            continue;
                        }
                        string Path = Next < Answers.Length ? Answers[Next++] : null;
                        if (Path == null)
                        {
                            ((Button)Open.CancelButton).PerformClick();
                            continue;
                        }
                        All(Open).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path;
                        ((Button)Open.AcceptButton).PerformClick();
                    }
                };
                Timer.Start();
                Act();
            }
            Assert.Equal(Answers.Length, Next);
            return Messages;
        }

        static IEnumerable<Control> All(Control Parent)
        {
            foreach (Control C in Parent.Controls)
            {
                yield return C;
                foreach (Control Child in All(C)) yield return Child;
            }
        }

        /// <summary>Writes a class file of tab-separated lines, making its folders.</summary>
        public static string Class(string Dir, string Name, params string[] Lines)
        {
            Directory.CreateDirectory(Dir);
            string File = Path.Combine(Dir, Name + ".tsv");
            System.IO.File.WriteAllLines(File, Lines);
            return File;
        }

        /// <summary>An output class's rows, each by field name.</summary>
        public static List<Dictionary<string, string>> Rows(string File)
        {
            string[] Lines = System.IO.File.ReadAllLines(File);
            string[] Names = Lines[0].Split('\t').Select(c => c.Split(':')[0]).ToArray();
            return Lines.Skip(1).Select(l => l.Split('\t').Select((v, i) => new { v, i }).ToDictionary(c => Names[c.i], c => c.v)).ToList();
        }

        public static string NewDir()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "sdechanges-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            return Dir;
        }
    }
}
