using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System;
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
        /// Safety net for the whole test assembly: a project closed with unsaved edits asks "Do
        /// you want to save the design?" (a modal box). A test that doesn't answer it itself would
        /// block the run, so a prompt still open after five seconds is answered No.
        /// </summary>
        [ModuleInitializer]
        internal static void AnswerForgottenSavePrompts()
        {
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

        /// <summary>Stream slots 0 to 76, each with 34 ion values, all empty.</summary>
        public static void NewStreams()
        {
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < 77; i++)
                WinflowsData.streams[i] = new StreamType(34);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks a method the runtime runs when the test assembly loads (C# 9 module initializer).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
