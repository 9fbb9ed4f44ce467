using System;
using System.Windows.Forms;

namespace EvleNix
{
    static class Program
    {
        /// <summary>
        /// Player.exe ["file"]: the monitor starts it on a file.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FormPlayer form = new FormPlayer();
            form.StartOpenFileName = args.Length > 0 ? args[0] : null;
            Application.Run(form);
        }
    }
}
