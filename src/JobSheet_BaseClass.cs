/*
 * Builds the data behind a job sheet report. InitReportDataset creates an empty output DataSet
 * with a header table and a container table. LoadRecord fills a second DataSet from the database
 * for one job, branch and sub-job, then trims its header table through DeleteExtraRecord.
 * AssignReportRecord copies rows from that loaded set into the output set, matching tables by
 * name. Each step reports failure by returning false, and the delete and assign steps also show
 * the exception in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SelteVan;
using SolvoRio.Library.DBComponents;

namespace SelteVan
{
    public class JobSheet_BaseClass
    {
        DBMethods DBConnect = new DBMethods();
        DBMethods TableDBConnect = new DBMethods();


        /// <summary>
        /// Keeps the caller's connection objects in place of the instances made in the field
        /// initialisers; LoadRecord runs its queries through DBConnect.
        /// </summary>
        public JobSheet_BaseClass(DBMethods DBConnection, DBMethods TableDBConnection)
        {
            DBConnect = DBConnection;
            TableDBConnect = TableDBConnection;
        }
        /// <summary>
        /// Creates the empty set that AssignReportRecord fills. The two table names are the same
        /// ones LoadRecord uses for the loaded set, which is how AssignReportRecord pairs each
        /// output table with its input.
        /// </summary>
        public DataSet InitReportDataset()
        {
            DataSet DsTable = new DataSet();

            DsTable.Tables.Add(ReportHeader());
            DsTable.Tables.Add(ReportContainer());

            return DsTable;
        }
        /// <summary>
        /// These are the report's column names, which AssignHeaderRecord maps from database
        /// columns, e.g. BY_USER to User_ID. ETA_Date, Open_Date and Invoice_Date are DateTime
        /// columns, so their source values must convert to dates or be DBNull.
        /// </summary>
        private DataTable ReportHeader()
        {
            DataTable dtTable = new DataTable(TableName.Report_Table_JobSheet);

            dtTable.Columns.Add("Job_No", typeof(string));
            dtTable.Columns.Add("BranchID", typeof(string));
            dtTable.Columns.Add("Trx_Type", typeof(string));
            dtTable.Columns.Add("Customer", typeof(string));
            dtTable.Columns.Add("Cargo_Desc", typeof(string));
            dtTable.Columns.Add("Vessel", typeof(string));
            dtTable.Columns.Add("ETA_Date", typeof(DateTime));
            dtTable.Columns.Add("SCN", typeof(string));
            dtTable.Columns.Add("Load_Port", typeof(string));
            dtTable.Columns.Add("Disch_Port", typeof(string));
            dtTable.Columns.Add("Via_Port", typeof(string));
            dtTable.Columns.Add("Custom_Station", typeof(string));
            dtTable.Columns.Add("Remark", typeof(string));
            dtTable.Columns.Add("User_ID", typeof(string));
            dtTable.Columns.Add("Open_Date", typeof(DateTime));
            dtTable.Columns.Add("Invoice_No", typeof(string));
            dtTable.Columns.Add("Invoice_Date", typeof(DateTime));

            return dtTable;
        }
        /// <summary>
        /// Package_No, Gross_Weight and Measurement are Double columns, which AssignContainerRecord
        /// fills with 0 for every row.
        /// </summary>
        private DataTable ReportContainer()
        {
            DataTable dtTable = new DataTable(TableName.Report_Table_Container);

            dtTable.Columns.Add("Job_No", typeof(string));
            dtTable.Columns.Add("Branch", typeof(string));
            dtTable.Columns.Add("Container_No", typeof(string));
            dtTable.Columns.Add("Seal_No", typeof(string));
            dtTable.Columns.Add("Package_No", typeof(Double));
            dtTable.Columns.Add("Gross_Weight", typeof(Double));
            dtTable.Columns.Add("Gross_Unit", typeof(string));
            dtTable.Columns.Add("Measurement", typeof(Double));
            dtTable.Columns.Add("Measure_Unit", typeof(string));

            return dtTable;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside the quoted literals of LoadRecord's
        /// SQL, e.g. O'Neil becomes O''Neil. Null becomes an empty string, so a null argument
        /// matches only empty column values.
        /// </summary>
        private static string SqlText(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// Runs two queries into dsRecord and returns false at the first one that fails, so a
        /// failed header query skips the container query. The header query joins the job to its
        /// combine and sea file rows, to three trader rows picked by CATEGORY 1, 2 and 3 under the
        /// prefixes L, O and N, and to port descriptions from the master database. Because the
        /// WHERE clause tests JC.SUB_JOB, a job with no matching combine row returns no header rows
        /// despite the outer join.
        /// </summary>
        public bool LoadRecord(string Job_No, string BranchID, string Sub_Job, ref DataSet dsRecord)
        {
            string StrSQL = "";

            //FILL HEADER RECORD, ADD SEA FILE TABLE LINING
            StrSQL = "SELECT " +
                     "J.*, JC.*, SF.*, " +
                     "LT.NAME AS L_NAME, LT.ADDRESS1 AS L_ADD1, LT.ADDRESS2 AS L_ADD2, LT.ADDRESS3 AS L_ADD3, LT.ADDRESS4 AS L_ADD4, " +
                     "OT.NAME AS O_NAME, OT.ADDRESS1 AS O_ADD1, OT.ADDRESS2 AS O_ADD2, OT.ADDRESS3 AS O_ADD3, OT.ADDRESS4 AS O_ADD4, " +
                     "NT.NAME AS N_NAME, NT.ADDRESS1 AS N_ADD1, NT.ADDRESS2 AS N_ADD2, NT.ADDRESS3 AS N_ADD3, NT.ADDRESS4 AS N_ADD4, " +
                     "PD.DESC1 AS DISC_PORT_DESC, PD2.DESC1 AS LOAD_PORT_DESC " +
                     "FROM " +
                     "JOBFILE AS J " +
                     "LEFT OUTER JOIN JCOMBINE AS JC ON J.JOB_NO = JC.JOB_NO AND J.BRANCH = JC.BRANCH " +
                     "LEFT OUTER JOIN SEAFILE AS SF ON JC.JOB_NO = SF.JOB_NO AND JC.BRANCH = SF.BRANCH AND JC.SUB_JOB = SF.SUB_JOB " +
                     "LEFT OUTER JOIN JOBTRD AS OT ON JC.JOB_NO = OT.JOB_NO AND JC.BRANCH = OT.BRANCH AND OT.CATEGORY = '2' AND JC.SUB_JOB = OT.SUB_JOB " +
                     "LEFT OUTER JOIN JOBTRD AS LT ON JC.JOB_NO = LT.JOB_NO AND JC.BRANCH = LT.BRANCH AND LT.CATEGORY = '1' AND JC.SUB_JOB = LT.SUB_JOB " +
                     "LEFT OUTER JOIN JOBTRD AS NT ON JC.JOB_NO = NT.JOB_NO AND JC.BRANCH = NT.BRANCH AND NT.CATEGORY = '3' AND JC.SUB_JOB = NT.SUB_JOB " +
                     "LEFT OUTER JOIN " + TableName.Master_Table + ".dbo.PORT AS PD ON PD.CODE = SF.DISC_PORT " +
                     "LEFT OUTER JOIN " + TableName.Master_Table + ".dbo.PORT AS PD2 ON PD2.CODE = SF.LOAD_PORT " +
                     "WHERE J.JOB_NO = '" + SqlText(Job_No) + "' AND J.BRANCH = '" + SqlText(BranchID) + "' AND JC.SUB_JOB = '" + SqlText(Sub_Job) + "'";

            // The table name passed here is the key AssignReportRecord later uses to find these
            // rows in the input set.
            bool blnResult = DBConnect.GetTableRecords(TableName.Report_Table_JobSheet, StrSQL, ref dsRecord);
            if (!blnResult)
                return false;

            //CONTAINER INFORMATION RECORD
            StrSQL = "SELECT * FROM JCONTAINE " +
                     "WHERE JOB_NO = '" + SqlText(Job_No) + "' AND BRANCH = '" + SqlText(BranchID) + "'";
            // Containers are filtered by job and branch only, so every container of the job is
            // loaded whatever the sub-job.
            blnResult = DBConnect.GetTableRecords(TableName.Report_Table_Container, StrSQL, ref dsRecord);
            if (!blnResult)
                return false;

            // The trader joins can return several header rows when more than one row shares a
            // category, so the header table is trimmed before returning.
            return DeleteExtraRecord(ref dsRecord);
        }

        #region Delete Extra record not required. (To ensure not duplicate record)

        /// <summary>
        /// Calls Delete on header rows from index 0 while x is less than Count - 1, aiming to keep
        /// only the last row. With three rows the loop deletes rows 0 and 1 and stops at x = 2,
        /// because 3 - 1 &gt; 2 is false; with zero or one row it does nothing. AcceptChanges then
        /// commits the deletions. A missing header table makes the indexer return null, the access
        /// throws, and the catch shows the error and returns false.
        /// </summary>
        public bool DeleteExtraRecord(ref DataSet dsRecord)
        {
            bool blnResult = false;

            int x = 0;
            try
            {
                while (dsRecord.Tables[TableName.Report_Table_JobSheet].Rows.Count - 1 > x)
                {
                    dsRecord.Tables[TableName.Report_Table_JobSheet].Rows[x].Delete();
                    x++;
                }

                dsRecord.Tables[TableName.Report_Table_JobSheet].AcceptChanges();

                blnResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, 
                                "Delete Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return blnResult;
        }
        #endregion

        #region Assign Loaded data to required format
        /// <summary>
        /// Walks the output tables and fills each one from the input table of the same name. Tables
        /// with other names are skipped, and the first failed copy ends the walk with false. If the
        /// input set lacks a table, the helper receives a null table, whose access throws inside
        /// the helper's try, so that case also shows a message and returns false.
        /// </summary>
        public bool AssignReportRecord(DataSet OutputTable, DataSet InputTable)
        {
            bool blnResult = false;

            foreach (DataTable dtTable in OutputTable.Tables)
            {
                switch (dtTable.TableName)
                {
                    case TableName.Report_Table_JobSheet:
                        blnResult = AssignHeaderRecord(InputTable.Tables[dtTable.TableName], dtTable);
                        if (!blnResult)
                            return false;
                        break;
                    case TableName.Report_Table_Container:
                        blnResult = AssignContainerRecord(InputTable.Tables[dtTable.TableName], dtTable);
                        if (!blnResult)
                            return false;
                        break;
                }
            }

            return true;
        }

        #region Assign Header Record (Retrieve Input Record)
        /// <summary>
        /// Adds one output row per input row. If an input column is missing or a value won't
        /// convert to its output column type, the exception is caught, a message box is shown and
        /// false is returned, while rows already added stay in OutputTable.
        /// </summary>
        private bool AssignHeaderRecord(DataTable InputTable, DataTable OutputTable)
        {
            bool blnResult = false;
            try
            {
                foreach (DataRow dr in InputTable.Rows)
                {
                    DataRow drOutput = OutputTable.NewRow();

                    drOutput["Job_No"] = dr["JOB_NO"];
                    drOutput["BranchID"] = dr["BRANCH"];
                    drOutput["Trx_Type"] = dr["TRX_TYPE"];
                    drOutput["Customer"] = dr["CUST_NAME"];

                    // The two description parts are trimmed and joined with no separator, e.g.
                    // "STEEL " and "PIPES" give "STEELPIPES"; DBNull turns into an empty string
                    // through ToString.
                    drOutput["Cargo_Desc"] = dr["GOOD_DESC1"].ToString().Trim() + dr["GOOD_DESC2"].ToString().Trim();

                    drOutput["Vessel"] = dr["VESSEL"];
                    drOutput["ETA_Date"] = dr["ETA_DATE"];
                    drOutput["SCN"] = dr["SCN"];

                    drOutput["Load_Port"] = dr["LOAD_PORT"];
                    drOutput["Disch_Port"] = dr["DISC_PORT"];

                    drOutput["Via_Port"] = dr["VIA_PORT"];
                    drOutput["Custom_Station"] = dr["CUSTOM_STATION"];
                    drOutput["Remark"] = dr["REMARK"];
                    drOutput["User_ID"] = dr["BY_USER"];
                    drOutput["Open_Date"] = dr["OPEN_DATE"];
                    // Invoice_No is always blank while Invoice_Date is copied from INVDATE, so a
                    // report row can carry an invoice date with no invoice number.
                    drOutput["Invoice_No"] = "";
                    drOutput["Invoice_Date"] = dr["INVDATE"];

                    OutputTable.Rows.Add(drOutput);
                }

                blnResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, 
                                "Assign Header Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnResult;
        }
        #endregion

        #region Assign Container Record (Retrieve Input Record)
        /// <summary>
        /// Copies only the container and seal numbers from each input row; the quantity and unit
        /// columns get zeros and blanks rather than input values. Failures are caught and reported
        /// as in AssignHeaderRecord.
        /// </summary>
        private bool AssignContainerRecord(DataTable InputTable, DataTable OutputTable)
        {
            bool blnResult = false;
            try
            {
                foreach (DataRow dr in InputTable.Rows)
                {
                    DataRow drOutput = OutputTable.NewRow();

                    drOutput["Job_No"] = dr["JOB_NO"];
                    drOutput["Branch"] = dr["BRANCH"];
                    drOutput["Container_No"] = dr["CT_NO"];
                    drOutput["Seal_No"] = dr["SEAL_NO"];

                    drOutput["Package_No"] = 0;
                    drOutput["Gross_Weight"] = 0;
                    drOutput["Gross_Unit"] = "";
                    drOutput["Measurement"] = 0;
                    drOutput["Measure_Unit"] = "";

                    OutputTable.Rows.Add(drOutput);
                }

                blnResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, 
                                "Assign Container Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnResult;
        }
        #endregion

        #endregion
    }
}
