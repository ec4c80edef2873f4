using System;
using System.Windows.Forms;
using SelteVan;
using SolvoRio.Library.DBComponents;

namespace JobSheet
{
    /// <summary>
    /// Shows the Job Sheet of the job given as job:branch:sub-job, for example J26-0001:PKG:001, through
    /// the ReportViewer constructor that takes connections the caller has already opened.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            DBMethods DBConnect = new DBMethods();
            DBMethods TableDBConnect = new DBMethods();
            if (!DBConnect.OpenDBConnection("SystemDB") || !TableDBConnect.OpenDBConnection("TableDB"))
            {
                return;
            }
            string[] parts = args[0].Split(':');
            bool lSuccess = false;
            Application.Run(new ReportViewer(DBConnect, TableDBConnect, parts[0], parts[1], parts[2], Report_Type.Job_Sheet, ref lSuccess));
        }
    }
}
