/*
 * Starts the Windows Forms application with one MainForm held in a static property so other
 * classes can reach it, and shows any exception escaping the message loop in a fatal-error dialog
 * before Main returns. ComPortComparer orders port names by the number after their leading
 * letters.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QuataVan
{
    static class Program
    {
        public const string ERROR = "Error";
        public const string UNKNOWN = "Unknown";
        public static MainForm mainForm { get; set; }

        [STAThread]
        static void Main()
        {
            // Both calls must come before the first form is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                mainForm = new MainForm();
                Application.Run(mainForm);
            }
            catch (Exception e)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}{1}", e.Message, Environment.NewLine);
                sb.AppendFormat("{0}{1}", e.StackTrace, Environment.NewLine);
                sb.Append("The application will now exit");
                MessageBox.Show(sb.ToString(), "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    public class ComPortComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int iX = 0;
            int iY = 0;

            try
            {
                // Splitting on the leading letters leaves an empty first element and the digits
                // second: "COM12" gives ["", "12"], so COM3 sorts before COM12, unlike a plain
                // string compare.
                String[] xSplit = Regex.Split(x, "^[a-zA-Z]+");
                String[] ySplit = Regex.Split(y, "^[a-zA-Z]+");
                iX = Convert.ToInt32(xSplit[1]);
                iY = Convert.ToInt32(ySplit[1]);
            }
            catch (Exception e)
            {
                // A name with no leading letters or no digits after them throws; the error is
                // shown and any value not yet parsed stays 0, so a failure on x leaves both at 0.
                MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (iX == iY)
            {
                return 0;
            }
            return (iX > iY ? 1 : -1);
        }
    }
}
