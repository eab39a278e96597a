using System;
using System.Windows.Forms;

namespace TalraLor.Tests
{
    /// <summary>
    /// The entry point that MainFormTests.Closing_EndsTheProcess starts in a process of its own:
    /// it opens the main window and closes it as soon as it is shown.
    /// </summary>
    internal static class CloseProgram
    {
        [STAThread]
        private static void Main()
        {
            MainForm form = new MainForm();
            form.Shown += (sender, e) => form.Close();
            Application.Run(form);
        }
    }
}
