/*
 * Entry point that sets up Windows Forms rendering. It runs the main form only when no other
 * process holds the named global mutex; a second instance exits without showing anything.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    public static class Init
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                
                bool createdNew;

                // The mutex is held until it is disposed after the form closes; the Global prefix
                // makes the check apply across sessions.
                using (Mutex mutex = new Mutex(true, @"Global\bd0902d0-d85e-4438-9f35-77036d7defc5", out createdNew))
                {
                    if (createdNew)
                    {
                        Application.Run(new EncryptorForm());
                        GC.KeepAlive(mutex);
                    }
                }
            }
            catch (Exception ex)
            {
                IOUtility.ShowErrorDialog(null, ex.Message);
            }
        }
    }
}
