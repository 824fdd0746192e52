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
