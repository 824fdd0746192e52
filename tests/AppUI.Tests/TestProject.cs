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
        /// <summary>Stream slots 0 to 76, each with 34 ion values, all empty.</summary>
        public static void NewStreams()
        {
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < 77; i++)
                WinflowsData.streams[i] = new StreamType(34);
        }
    }
}
