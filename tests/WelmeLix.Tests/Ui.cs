using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Branevik.WelmeLix.Tests
{
    /// <summary>
    /// Drives the window as a user would: a Windows Forms timer acts while the code under test
    /// runs, modal dialogs and message boxes included.
    /// </summary>
    internal static class Ui
    {
        public static void WhileTicking(Action tick, Action action)
        {
            using (var timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate { tick(); };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// The open window on top of the program's own, if any: a dialog or a message box.
        /// </summary>
        public static Form Dialog()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is EncryptorForm));
        }

        /// <summary>
        /// The text of Mono's message box, which draws it rather than holding it in a control.
        /// </summary>
        public static string MessageOf(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = (child as T != null && match((T)child)) ? (T)child : Find(child, match);
                if (found != null)
                    return found;
            }

            return null;
        }

        public static void Click(Control parent, string buttonText)
        {
            Find<Button>(parent, b => b.Text.Replace("&", "") == buttonText).PerformClick();
        }

        /// <summary>
        /// An item of the window's status strip: statusLabel, progress or progressLabel.
        /// </summary>
        public static ToolStripItem StatusItem(Form form, string name)
        {
            return ((StatusStrip)form.Controls["progressStrip"]).Items[name];
        }

        public static string Status(Form form)
        {
            return StatusItem(form, "statusLabel").Text;
        }
    }
}
