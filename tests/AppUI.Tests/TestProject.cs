using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using WinflowsCalcDLL.Data;

namespace AppUI.Tests
{
    /// <summary>
    /// Project state the tests share through the library's statics. Closing a flowsheet (as
    /// StartTests does) sets WinflowsData.streams to null, so a test that reads or writes streams
    /// sets them up first, as FlowSheetForm does when it opens a project.
    /// </summary>
    internal static class TestProject
    {
        /// <summary>
        /// Closes every open flowsheet without its save question, as a user answering No would
        /// leave it (a project left open by an earlier test would otherwise ask when its main
        /// window closes, and block the run).
        /// </summary>
        public static void CloseOpenProjects()
        {
            BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
            foreach (FlowSheetForm open in Application.OpenForms.OfType<FlowSheetForm>().ToList())
            {
                WinflowsData.WinflowsDataBase.AcceptChanges();
                typeof(FlowSheetForm).GetField("m_isFlowSheetStateChanged", members).SetValue(open, false);
                typeof(FlowSheetForm).GetField("isChanged", members).SetValue(open, false);
                open.Close();
            }
            NewStreams();
        }

        /// <summary>
        /// Runs action while a timer answers the modal dialogs it opens: a message box with the
        /// button whose text is answer (else its first button), a file dialog with fileName, and
        /// any other dialog through onDialog (once each); returns the message boxes' texts.
        /// </summary>
        public static List<string> Answering(Action action, string answer = "OK", string fileName = null, Action<Form> onDialog = null)
        {
            List<string> messages = new List<string>();
            Dictionary<Form, int> seen = new Dictionary<Form, int>();
            BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        object owner = open.GetType().GetField("owner", members)?.GetValue(open);
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)open.GetType().GetField("msgbox_text", members).GetValue(open));
                            Button[] buttons = ((Button[])open.GetType().GetField("buttons", members).GetValue(open)).Where(b => b != null).ToArray();
                            (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == answer) ?? buttons[0]).PerformClick();
                        }
                        else if (owner is FileDialog)
                        {
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", members).GetValue(owner)).Text = fileName;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", members).GetValue(owner)).PerformClick();
                        }
                        else if (open.Modal && open.Visible && onDialog != null && !seen.ContainsKey(open))
                        {
                            seen[open] = 0;
                            open.BeginInvoke(onDialog, open);
                        }
                        else if (seen.ContainsKey(open) && ++seen[open] == 60)
                        {
                            // A dialog its answer left open fails the step rather than hanging it.
                            messages.Add("left open: " + open.GetType().Name);
                            open.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>Stream slots 0 to 76, each with 34 ion values, all empty.</summary>
        public static void NewStreams()
        {
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < 77; i++)
                WinflowsData.streams[i] = new StreamType(34);
        }
    }
}
