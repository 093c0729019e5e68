/*
 * Shows a modal message box with only an OK button over the given owner, one titled and marked as
 * an error, the other as information.
 */
using System;
using System.Windows.Forms;

namespace Branevik.Lib.Util
{
    public static class IOUtility
    {
        public static void ShowErrorDialog(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfoDialog(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
