/*
 * Runs the report base classes' steps directly, in the order the reports need them:
 * InitReportDataset makes the empty print data set, LoadRecord fills a record data set from
 * SystemDB, and AssignReportRecord copies the records into the print tables. The tests that need
 * the sample data check column values and row counts in the print tables. DeleteExtraRecord and
 * the table-name rule of AssignReportRecord are tested on hand-built data sets with null
 * connections, so those tests need no database.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;
using Xunit;

namespace SelteVan.Tests
{
    /// <summary>
    /// The rules the two reports rest on, on the sample job J26-0001 / PKG / 001.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Each call opens a new connection to SystemDB and fails the test at once if the
        /// connection cannot be opened.
        /// </summary>
        private static DBMethods Connect()
        {
            DBMethods DBConnect = new DBMethods();
            Assert.True(DBConnect.OpenDBConnection("SystemDB"));
            return DBConnect;
        }

        /// <summary>
        /// Loads the job of branch PKG, sub-job 001, and assigns it to the report tables.
        /// </summary>
        private static DataSet LoadShippingInstruction(string Job_No)
        {
            // Only the system connection is passed; the second argument stays null.
            ShippingInstruction_BaseClass rptClass = new ShippingInstruction_BaseClass(Connect(), null);
            DataSet dsPrint = rptClass.InitReportDataset();
            DataSet dsRecord = new DataSet();
            // LoadRecord must run before AssignReportRecord, whose second argument is the data set
            // it fills.
            Assert.True(rptClass.LoadRecord(Job_No, "PKG", "001", ref dsRecord));
            Assert.True(rptClass.AssignReportRecord(dsPrint, dsRecord));
            return dsPrint;
        }

        /// <summary>
        /// A header table as the data adapter leaves it: three rows, changes accepted.
        /// </summary>
        private static DataSet ThreeHeaderRows(string tableName)
        {
            DataSet dsRecord = new DataSet();
            DataTable header = dsRecord.Tables.Add(tableName);
            header.Columns.Add("JOB_NO");
            foreach (string job in new[] { "A", "B", "C" })
            {
                header.Rows.Add(job);
            }
            // AcceptChanges leaves the rows Unchanged, as after a fill; deleting such a row only
            // marks it, and a marked row still counts in Rows and throws when read, so the
            // single-row checks below need the extra rows to be gone.
            dsRecord.AcceptChanges();
            return dsRecord;
        }

        [Fact]
        public void DeleteExtraRecordKeepsOnlyTheLastHeaderRow()
        {
            DataSet shipping = ThreeHeaderRows(TableName.Report_Table_Shipping);
            // Of the rows A, B and C only C, the last, may remain, in both report tables alike.
            Assert.True(new ShippingInstruction_BaseClass(null, null).DeleteExtraRecord(ref shipping));
            Assert.Equal("C", ((DataRow)Assert.Single(shipping.Tables[TableName.Report_Table_Shipping].Rows))["JOB_NO"]);

            DataSet jobSheet = ThreeHeaderRows(TableName.Report_Table_JobSheet);
            Assert.True(new JobSheet_BaseClass(null, null).DeleteExtraRecord(ref jobSheet));
            Assert.Equal("C", ((DataRow)Assert.Single(jobSheet.Tables[TableName.Report_Table_JobSheet].Rows))["JOB_NO"]);
        }

        [Fact]
        public void ShippingInstructionTakesThePartiesByCategoryAndThePortDescriptions()
        {
            DataSet dsPrint = LoadShippingInstruction("J26-0001");

            // The print table must hold exactly one header row for the job.
            DataRow header = (DataRow)Assert.Single(dsPrint.Tables[TableName.Report_Table_Shipping].Rows);
            Assert.Equal("TSW01", header["L_Code"]);
            Assert.Equal("Tanjung Steel Works Sdn Bhd", header["L_Name"]);
            Assert.Equal("42920 Port Klang", header["L_Address3"]);
            Assert.Equal("Pacific Rim Imports Pte Ltd", header["O_Name"]);
            Assert.Equal("Orient Freight Agencies", header["N_Name"]);
            Assert.Equal("Singapore", header["N_Address4"]);
            Assert.Equal("Singapore", header["Disc_Port_Desc"]);
            Assert.Equal("Port Klang", header["Load_Port_Desc"]);
            // A blank booking number must come out as an empty string, not DBNull.
            Assert.Equal("", header["Booking_No"]);

            DataTable containers = dsPrint.Tables[TableName.Report_Table_Container];
            Assert.Equal(2, containers.Rows.Count);
            // Of the job's two containers, exactly one must carry this number and seal together.
            Assert.Single(containers.Select("Container_No = 'TGHU1234567' AND Seal_No = 'SL-001122'"));
            // Gross_Weight must be a double 0.0 and Gross_Unit an empty string; a zero of another
            // numeric type would not pass.
            Assert.Equal(0.0, containers.Rows[0]["Gross_Weight"]);
            Assert.Equal("", containers.Rows[0]["Gross_Unit"]);
        }

        [Fact]
        public void JobSheetJoinsTheTrimmedCargoDescriptionAndLeavesTheInvoiceNumberBlank()
        {
            JobSheet_BaseClass rptClass = new JobSheet_BaseClass(Connect(), null);
            DataSet dsPrint = rptClass.InitReportDataset();
            DataSet dsRecord = new DataSet();
            Assert.True(rptClass.LoadRecord("J26-0001", "PKG", "001", ref dsRecord));
            Assert.True(rptClass.AssignReportRecord(dsPrint, dsRecord));

            DataRow header = (DataRow)Assert.Single(dsPrint.Tables[TableName.Report_Table_JobSheet].Rows);
            // The expected text joins the trimmed pieces with nothing between them.
            Assert.Equal("STEEL PIPESIN BUNDLES", header["Cargo_Desc"]);
            // Dates must stay DateTime values, not strings.
            Assert.Equal(new DateTime(2026, 11, 15), header["ETA_Date"]);
            Assert.Equal("MYTPP", header["Via_Port"]);
            // The invoice number is blank even though the invoice date is filled.
            Assert.Equal("", header["Invoice_No"]);
            Assert.Equal(new DateTime(2026, 11, 20), header["Invoice_Date"]);
            Assert.Equal(2, dsPrint.Tables[TableName.Report_Table_Container].Rows.Count);
        }

        [Fact]
        public void AssignReportRecordSkipsATableOfAnotherName()
        {
            DataSet dsPrint = new ShippingInstruction_BaseClass(null, null).InitReportDataset();
            DataSet dsRecord = new DataSet();
            dsRecord.Tables.Add(TableName.Report_Table_Shipping);
            dsRecord.Tables.Add(TableName.Report_Table_Container);
            // Both data sets get a table named Other, and only the record side has a row in it.
            dsPrint.Tables.Add("Other").Columns.Add("JOB_NO");
            dsRecord.Tables.Add("Other").Columns.Add("JOB_NO");
            dsRecord.Tables["Other"].Rows.Add("J26-0001");

            Assert.True(new ShippingInstruction_BaseClass(null, null).AssignReportRecord(dsPrint, dsRecord));
            // The row must not be copied, because only tables with the report's own names are
            // assigned.
            Assert.Empty(dsPrint.Tables["Other"].Rows);
        }

        [Fact]
        public void AJobNotInTheDatabaseGivesAnEmptyReport()
        {
            // The helper already asserts that LoadRecord and AssignReportRecord both succeed for a
            // job that has no rows.
            DataSet dsPrint = LoadShippingInstruction("J99-9999");

            // A missing job leaves both print tables empty, with no error.
            Assert.Empty(dsPrint.Tables[TableName.Report_Table_Shipping].Rows);
            Assert.Empty(dsPrint.Tables[TableName.Report_Table_Container].Rows);
        }
    }
}
