// Stand-in for Crystal Reports' Windows Forms viewer (CrystalDecisions.Windows.Forms). It renders no
// layout: it shows plainly what the bound report holds, each formula with its text, then every row of
// every table with its column names.
using System.Data;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : TextBox
    {
        private object reportSource;

        public CrystalReportViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
        }

        /// <summary>
        /// These settings are only stored here; the real viewer acts on them.
        /// </summary>
        public int ActiveViewIndex { get; set; }

        public bool DisplayGroupTree { get; set; }

        public string SelectionFormula { get; set; }

        public bool ShowGroupTreeButton { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                // A source other than a ReportDocument, such as an .rpt path the real viewer
                // loads, gives empty text here.
                Text = Describe(value as ReportDocument);
            }
        }

        private static string Describe(ReportDocument report)
        {
            StringBuilder text = new StringBuilder();
            if (report == null)
            {
                return "";
            }
            foreach (FormulaFieldDefinition field in report.DataDefinition.FormulaFields.Fields)
            {
                text.AppendLine(field.Name + " = " + field.Text);
            }
            foreach (DataTable table in report.DataSource.Tables)
            {
                text.AppendLine().AppendLine("[" + table.TableName + "] " + table.Rows.Count + " row(s)");
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        text.AppendLine("  " + column.ColumnName + ": " + row[column]);
                    }
                    text.AppendLine();
                }
            }
            return text.ToString();
        }
    }
}
