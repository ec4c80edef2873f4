using System;
using System.Windows.Forms;
using SelteVan;

namespace SelteVan
{
    /// <summary>
    /// Launcher that expects a single argument of the form job:branch:sub-job, for example
    /// J26-0001:PKG:001.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool blnResult = false;
            string StrJobNo = "";
            string StrBranchName = "";
            string StrSubJob = "";
            string[] StrArgs = Environment.GetCommandLineArgs();
            if (StrArgs.Length > 1 && StrArgs[1].Split(':').Length > 2)
            {
                // Each field is taken by its position in the colon-separated argument: job is
                // first, branch second, sub-job third.
                StrJobNo = StrArgs[1].Split(':')[0];
                StrBranchName = StrArgs[1].Split(':')[1];
                StrSubJob = StrArgs[1].Split(':')[2];
            }
            else
            {
                MessageBox.Show("No Parameter are accepted!", "Shipping Instruction", 
                                MessageBoxButtons.OK,MessageBoxIcon.Error);
                // With no argument, or one of fewer than three parts, the program exits after the
                // message and no form is opened.
                return;
            }

            // An empty part, as in "J26-0001::001", is refused with the same message.
            if (StrJobNo == "" || StrBranchName == "" || StrSubJob == "")
            {
                MessageBox.Show("No Parameter are accepted!", "Shipping Instruction", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                //Call Report Viewer
                ReportViewer frmReportViewer = new ReportViewer(StrJobNo, StrBranchName, StrSubJob, ref blnResult);
                // The viewer reports through the ref flag whether it loaded, and the form only
                // runs when it did.
                if (blnResult)
                {
                    Application.EnableVisualStyles();
                    Application.Run(frmReportViewer);
                }
            }
        }
    }

    /// <summary>
    /// The numeric values 0 and 1 identify the report kind.
    /// </summary>
    public enum Report_Type : int
    {
        Shipping_Instruction = 0,
        Job_Sheet = 1
    }
}
