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
        private static readonly Dictionary<Form, DateTime> promptsSeen = new Dictionary<Form, DateTime>();
        private static System.Threading.Timer savePromptTimer;

        /// <summary>
        /// Safety net for the whole test assembly, started by every test class: a project closed
        /// with unsaved edits asks "Do you want to save the design?" (a modal box). A test that
        /// doesn't answer it itself would block the run, so a prompt still open after five
        /// seconds is answered No.
        /// </summary>
        public static void AnswerForgottenSavePrompts()
        {
            if (savePromptTimer != null)
                return;
            BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
            savePromptTimer = new System.Threading.Timer(state =>
            {
                try
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open.GetType().Name != "MessageBoxForm"
                            || (string)open.GetType().GetField("msgbox_text", members).GetValue(open) != "Do you want to save the design?")
                            continue;
                        lock (promptsSeen)
                        {
                            if (!promptsSeen.ContainsKey(open))
                                promptsSeen[open] = DateTime.Now;
                            else if ((DateTime.Now - promptsSeen[open]).TotalSeconds > 5)
                            {
                                promptsSeen.Remove(open);
                                Button no = ((Button[])open.GetType().GetField("buttons", members).GetValue(open))[1];
                                open.BeginInvoke(new Action(() => no.PerformClick()));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The open-forms list changes under the tests; the next tick looks again.
                }
            }, null, 1000, 1000);
        }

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

        /// <summary>Runs action while a timer answers each message box it shows with its first button.</summary>
        public static List<string> Answering(Action action)
        {
            List<string> messages = new List<string>();
            BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)open.GetType().GetField("msgbox_text", members).GetValue(open));
                            ((Button[])open.GetType().GetField("buttons", members).GetValue(open))[0].PerformClick();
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
