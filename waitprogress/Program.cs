using System;
using System.Windows.Forms;

namespace WaitProgress
{
    public static class Program
    {
        /// <summary>
        /// The argument is the ID of the program that started this one; this one ends with it.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            int parentProcessId;
            int.TryParse(args.Length > 0 ? args[0] : null, out parentProcessId);

            Application.EnableVisualStyles();
            var form = new FrmWaitProgress(parentProcessId);
            form.Start();
            Application.Run();
        }
    }
}
