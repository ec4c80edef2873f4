/*
 * Shows a Crystal report for one job, branch and sub-job in a form, and loads its data off the UI
 * thread. The Load event starts a BackgroundWorker. Its DoWork shows a waiting panel through
 * Invoke, reads the company name, and then has a report-type loader query raw rows into DBDataset,
 * reshape them into dsPrint and bind dsPrint to a new report in oRpt. RunWorkerCompleted hands
 * oRpt to the viewer unless loading failed or was cancelled, then hides the panel.
 * ShippingInstruction_BaseClass supplies that pipeline for shipping instructions: it builds the
 * empty report tables, runs two queries, trims the header to one row and copies columns across by
 * name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SolvoRio.Library;
using SolvoRio.Library.DBComponents;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace SelteVan
{
	public class ReportViewer : System.Windows.Forms.Form
	{
		#region Public Variable

		/// <summary>
		/// Keys of the job being reported; they go unchanged to the report class's LoadRecord,
		/// which builds its WHERE clauses from them.
		/// </summary>
		private string Job_No = "";
		private string BranchID = "";
		private string Sub_Job = "";

		/// <summary>
		/// Set by LoadCompanyProfile on the worker thread before any report loads. It stays empty
		/// if the profile query fails or returns no rows, and LoadJobSheet reads it afterwards.
		/// </summary>
		private string CompanyName = "";

		/// <summary>
		/// Chooses the loader in bgWorker_DoWork; only Shipping_Instruction and Job_Sheet load
		/// anything.
		/// </summary>
		private Report_Type rpt_Type ;

		/// <summary>
		/// Raw query results shared across steps: LoadCompanyProfile fills a PROFILE table here,
		/// and the report class's LoadRecord then adds its own tables to the same DataSet.
		/// </summary>
		private DataSet DBDataset = new DataSet();

		/// <summary>
		/// Report-shaped tables built by InitReportDataset and filled by AssignReportRecord; this
		/// is the DataSet the report is bound to.
		/// </summary>
		private DataSet dsPrint = new DataSet();

		/// <summary>
		/// Connection the report classes use for the job queries.
		/// </summary>
		private DBMethods DBConnect = new DBMethods();

		/// <summary>
		/// Connection for the PROFILE query; it is also passed to the report classes.
		/// </summary>
		private DBMethods TableDBConnect = new DBMethods();
		#endregion
		#region Report Engine
		/// <summary>
		/// A loader that succeeds replaces this with a concrete report. If nothing replaces it,
		/// ShowReport assigns this initial empty document. Dispose closes and disposes whichever
		/// instance is held last.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument oRpt = new ReportDocument(); 
		#endregion

		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.ComponentModel.BackgroundWorker bgWorker;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens both connections itself. If either fails, lSuccess is false and InitializeComponent
        /// is never called, so the caller must not show the form.
        /// </summary>
        public ReportViewer(string sJob_No ,String sBranchID ,String sSub_Job,ref bool lSuccess)
        {

            bool bRes = DBConnect.OpenDBConnection("SystemDB");
            //Assigned Database Connection

            if (!bRes)
            {
                lSuccess = false;
            }
            else
            {
                bRes = TableDBConnect.OpenDBConnection("TableDB");
                //Assigned Database Connection

                if (!bRes)
                {
                    lSuccess = false;
                }
                else
                {
                    Job_No = sJob_No;
                    BranchID = sBranchID;
                    Sub_Job = sSub_Job;
                    rpt_Type = Report_Type.Shipping_Instruction;
                    InitializeComponent();
                    lSuccess = true;
                }
            }
        }

		/// <summary>
		/// Reuses connections the caller has already opened. lSuccess is always true here, and the
		/// report type comes from the caller instead of defaulting to Shipping_Instruction.
		/// </summary>
		public ReportViewer(DBMethods DBConnection ,DBMethods TableDBConnection,string sJob_No ,String sBranchID ,String sSub_Job,Report_Type r_Type,ref bool lSuccess)
		{
			DBConnect = DBConnection;
			TableDBConnect = TableDBConnection;
			Job_No = sJob_No;
			BranchID = sBranchID;
			Sub_Job = sSub_Job;
			rpt_Type = r_Type;
			InitializeComponent();
			lSuccess = true;
		}

		/// <summary>
		/// RunWorkerAsync throws if the worker is already busy; Load is raised once per form, so it
		/// runs once.
		/// </summary>
		private void ReportViewer_Load(object sender, System.EventArgs e)
		{
			// start Background Task / Process.
			bgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Escape closes the form only while the worker is idle, so the form is not closed while
		/// DoWork is still using its fields and controls. KeyPreview, set in InitializeComponent,
		/// lets the form see keys before the viewer control does.
		/// </summary>
		private void ReportViewer_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				if (!bgWorker.IsBusy)
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread, which is why the panel change goes through Invoke. A
		/// loader that returns false sets e.Cancel, which RunWorkerCompleted reads as Cancelled and
		/// then skips ShowReport. An exception thrown here reaches that handler as e.Error instead.
		/// Any other report type falls through the switch with Cancel left false.
		/// </summary>
		private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Invoke takes the delegate's arguments as an object array, so the single true becomes
			// bEnable.
			object[] progress = new object[1];
			progress[0] = true;

			// Shows waiting panel.
			this.Invoke(new SetProgressEnabledDelegate(SetProgressEnabled), progress);
			// Runs before the loader so that CompanyName is set when LoadJobSheet writes the
			// Branch_Name formula.
			LoadCompanyProfile();
			
			bool res;
			// Assign Report Record
			switch(rpt_Type)
			{
				case Report_Type.Shipping_Instruction:
					res = LoadShippingInstruction();
					if (!res)	{ e.Cancel = true; }
					break;
				case Report_Type.Job_Sheet:
					res = LoadJobSheet();
					if (!res) { e.Cancel = true; }
					break;
			}
			

		}
		
		private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			
		}

		/// <summary>
		/// Raised on the UI thread. An error takes precedence: its message is shown and no report
		/// is bound. A cancelled run binds nothing and leaves the viewer empty. The panel is hidden
		/// in every case.
		/// </summary>
		private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Source +"\n"+ e.Error.Message, "Load Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (!e.Cancelled )
			{
				ShowReport();
			}

			object[] progress = new object[1];
			progress[0] = false;

			// Hides waiting panel.
			this.Invoke(new SetProgressEnabledDelegate(SetProgressEnabled), progress);
		}

		private delegate void SetProgressEnabledDelegate(bool bEnable);

		/// <summary>
		/// Centres the panel on the form's outer size with integer division, then toggles it. For
		/// example, a form 932 wide and the 458-wide panel give Left = 466 - 229 = 237. It is
		/// called only through Invoke from the worker handlers.
		/// </summary>
		private void SetProgressEnabled(bool bEnable)
		{
			panelProgress.Left = this.Width/2 - panelProgress.Width/2;
			panelProgress.Top = this.Height/2 - panelProgress.Height/2;
			panelProgress.Visible = bEnable;
		}

		/// <summary>
		/// The viewer renders whatever oRpt holds at this point. A failure while assigning it is
		/// shown in a message box and not passed on to the completed handler.
		/// </summary>
		private void ShowReport()
		{
			try
			{
				crystalReportViewer1.ReportSource = oRpt;
			}
			catch (Exception ex)
			{
				MessageBox.Show( 
					ex.Source +"\n"+ 
					ex.Message, 
					"Show Report", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads the PROFILE rows into DBDataset, then decrypts the first row's CTRL_CHAR column
		/// into CompanyName and trims it. If the query fails or finds no rows, CompanyName keeps
		/// its current value and loading continues.
		/// </summary>
		private void LoadCompanyProfile()
		{
			// Load Company Setup Profile
			string strSavedRecord = "SELECT * FROM PROFILE WHERE BRANCH ='@'";
			DataRow Rec;
			bool bRes = TableDBConnect.GetTableRecords("PROFILE", strSavedRecord, ref DBDataset); 
			if (bRes)
			{
				if (DBDataset.Tables["PROFILE"].Rows.Count > 0)
				{
					Rec = DBDataset.Tables["PROFILE"].Rows[0];
					CompanyName = SolvoRio.Library_Resources.RASecurity.EnDecrypt(Rec["CTRL_CHAR"].ToString()).Trim();
				}
			}
		}

		/// <summary>
		/// The order matters: InitReportDataset builds the empty target tables, LoadRecord fills
		/// DBDataset, AssignReportRecord copies into dsPrint, and only then is the report created
		/// with dsPrint as its source. Any step that returns false ends the method before oRpt is
		/// replaced.
		/// </summary>
		private bool LoadShippingInstruction()
		{
			ShippingInstruction_BaseClass rptClass = new ShippingInstruction_BaseClass(DBConnect ,TableDBConnect);
			dsPrint = rptClass.InitReportDataset();

			bool res = rptClass.LoadRecord(Job_No ,BranchID ,Sub_Job ,ref DBDataset);
			if (res)
			{
				res = rptClass.AssignReportRecord(dsPrint,DBDataset);
				if(!res) { return false; }
			}
			else
			{
				return false;
			}
			oRpt = new SelteVan.Reports.ShippingInstruction();
			oRpt.SetDataSource(dsPrint);

			return true;
		}

		/// <summary>
		/// Same sequence as LoadShippingInstruction, using the job-sheet classes. The extra formula
		/// step must come after the report is created, because FormulaFields belongs to the new
		/// document.
		/// </summary>
		private bool LoadJobSheet()
		{
			JobSheet_BaseClass rptClass = new JobSheet_BaseClass(DBConnect ,TableDBConnect);
			dsPrint = rptClass.InitReportDataset();

			bool res = rptClass.LoadRecord(Job_No ,BranchID,Sub_Job ,ref DBDataset);
			if (res)
			{
				res = rptClass.AssignReportRecord(dsPrint,DBDataset);
				if(!res) { return false; }
			}
			else
			{
				return false;
			}
			oRpt = new SelteVan.Reports.Job_Sheet();
			oRpt.SetDataSource(dsPrint);
			// Crystal formula text must be a quoted string literal, hence the single quotes around
			// the name and the doubling of any quote inside it.
			oRpt.DataDefinition.FormulaFields["Branch_Name"].Text = "'"+ CompanyName.Replace("'", "''") +"'";

			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				oRpt.Close();
				oRpt.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.panelProgress = new System.Windows.Forms.Panel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.bgWorker = new System.ComponentModel.BackgroundWorker();
			this.panelProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crystalReportViewer1.DisplayGroupTree = false;
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.SelectionFormula = "";
			this.crystalReportViewer1.ShowGroupTreeButton = false;
			this.crystalReportViewer1.Size = new System.Drawing.Size(916, 799);
			this.crystalReportViewer1.TabIndex = 0;
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// panelProgress
			// 
			this.panelProgress.BackColor = System.Drawing.Color.White;
			this.panelProgress.Controls.Add(this.progressBar1);
			this.panelProgress.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.panelProgress.Location = new System.Drawing.Point(180, 343);
			this.panelProgress.Name = "panelProgress";
			this.panelProgress.Size = new System.Drawing.Size(458, 46);
			this.panelProgress.TabIndex = 1;
			this.panelProgress.Visible = false;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 14);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(434, 19);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 0;
			// 
			// bgWorker
			// 
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = true;
			this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
			this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
			this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
			// 
			// ReportViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(916, 799);
			this.Controls.Add(this.panelProgress);
			this.Controls.Add(this.crystalReportViewer1);
			this.KeyPreview = true;
			this.Name = "ReportViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report Viewer";
			this.Load += new System.EventHandler(this.ReportViewer_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ReportViewer_KeyUp);
			this.panelProgress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}

	/// <summary>
	/// Builds and fills the two-table dataset for the shipping instruction report: a header table,
	/// trimmed to one row, and a container table. Its connections come from the caller.
	/// </summary>
	public class ShippingInstruction_BaseClass
	{
		private DBMethods DBConnect = new DBMethods(); 
		private DBMethods TableDBConnect = new DBMethods(); 


		#region "Initialize ADO.net"

		/// <summary>
		/// Stores the caller's connections, replacing the instances created by the field
		/// initialisers.
		/// </summary>
		public ShippingInstruction_BaseClass(DBMethods DBConnection ,DBMethods TableDBConnection)
		{
			DBConnect = DBConnection;
			TableDBConnect = TableDBConnection;
		}

		/// <summary>
		/// The table names come from TableName and must match the names LoadRecord gives the query
		/// results, because AssignReportRecord pairs input and output tables by name.
		/// </summary>
		public DataSet InitReportDataset()
		{
			DataSet dsReport = new DataSet();
			dsReport.Tables.Add(ReportHeader());
			dsReport.Tables.Add(ReportContainer());
			return dsReport;
		}

		/// <summary>
		/// All 36 header columns are strings. AssignHeaderRecord fills each one by name, so a
		/// column added here needs a matching assignment there.
		/// </summary>
		private DataTable ReportHeader()
		{
			DataTable dt = new DataTable(TableName.Report_Table_Shipping);
			dt.Columns.Add("Job_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Branch" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Code" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Name" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Address1" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Address2" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Address3" ,System.Type.GetType("System.String"));
			dt.Columns.Add("L_Address4" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Code" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Name" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Address1" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Address2" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Address3" ,System.Type.GetType("System.String"));
			dt.Columns.Add("O_Address4" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Code" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Name" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Address1" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Address2" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Address3" ,System.Type.GetType("System.String"));
			dt.Columns.Add("N_Address4" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Booking_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("HS_Code" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Marking" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Good_Desc1" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Good_Desc2" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Vessel_Name" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Vessel_ID" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Voyage_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Receipt_Place" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Disc_Port" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Disc_Port_Desc" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Pre_Vessel" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Pre_Voyage" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Load_Port" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Load_Port_Desc" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Del_Place" ,System.Type.GetType("System.String"));


			return dt;
		}

		/// <summary>
		/// The numeric columns are Double; AssignContainerRecord writes 0 to each of them.
		/// </summary>
		private DataTable ReportContainer()
		{
			DataTable dt = new DataTable(TableName.Report_Table_Container);
			dt.Columns.Add("Job_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Branch" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Container_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Seal_No" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Package_No" ,System.Type.GetType("System.Double"));
			dt.Columns.Add("Gross_Weight" ,System.Type.GetType("System.Double"));
			dt.Columns.Add("Gross_Unit" ,System.Type.GetType("System.String"));
			dt.Columns.Add("Measurement" ,System.Type.GetType("System.Double"));
			dt.Columns.Add("Measure_Unit" ,System.Type.GetType("System.String"));
			return dt;
		}
		#endregion

		#region "Loading ADO.net"

		/// <summary>
		/// Doubles each single quote so the value stays inside the '...' literal it is concatenated
		/// into; for example, AB'C becomes AB''C. Null stays null, which concatenates as an empty
		/// string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Fills dsRecord with two tables named after the report tables. The header query joins
		/// job, combine and sea rows, three JOBTRD rows by category 1, 2 and 3 (giving the L_, O_
		/// and N_ aliases), and two port descriptions from the Master_Table database. The WHERE
		/// test on JC.SUB_JOB drops jobs that have no matching JCOMBINE row. The container query
		/// filters on job and branch only, so it returns containers of every sub-job. If either
		/// query fails, the method returns false at once.
		/// </summary>
		public bool LoadRecord(string Job_No ,string BranchID ,string Sub_Job ,ref DataSet dsRecord)
		{
			string strSavedRecord;

			strSavedRecord = "SELECT J.*, LT.NAME AS L_NAME, " +
				"LT.ADDRESS1 AS L_ADD1, LT.ADDRESS2 AS L_ADD2, LT.ADDRESS3 AS L_ADD3, LT.ADDRESS4 AS L_ADD4, OT.NAME AS O_NAME, " +
				"OT.ADDRESS1 AS O_ADD1, OT.ADDRESS2 AS O_ADD2, OT.ADDRESS3 AS O_ADD3, OT.ADDRESS4 AS O_ADD4, NT.NAME AS N_NAME, " +
				"NT.ADDRESS1 AS N_ADD1, NT.ADDRESS2 AS N_ADD2, NT.ADDRESS3 AS N_ADD3, NT.ADDRESS4 AS N_ADD4, SF.VESSEL_ID, " +
				"SF.VESSEL, SF.VOY_NO, JC.WEIGHT, JC.WT_UNIT, JC.VOLUME, JC.VOL_UNIT, SF.DISC_PORT, PD.DESC1 AS DISC_PORT_DESC, " +
				"SF.LOAD_PORT, PD2.DESC1 AS LOAD_PORT_DESC " +
				"FROM JOBFILE AS J " +
				"LEFT OUTER JOIN JCOMBINE AS JC ON J.JOB_NO = JC.JOB_NO AND J.BRANCH = JC.BRANCH " +
				"LEFT OUTER JOIN SEAFILE AS SF ON JC.JOB_NO = SF.JOB_NO AND JC.BRANCH = SF.BRANCH AND JC.SUB_JOB = SF.SUB_JOB " +
				"LEFT OUTER JOIN JOBTRD AS OT ON JC.JOB_NO = OT.JOB_NO AND JC.BRANCH = OT.BRANCH AND OT.CATEGORY = '2' AND JC.SUB_JOB = OT.SUB_JOB " +
				"LEFT OUTER JOIN JOBTRD AS LT ON JC.JOB_NO = LT.JOB_NO AND JC.BRANCH = LT.BRANCH AND LT.CATEGORY = '1' AND JC.SUB_JOB = LT.SUB_JOB " +
				"LEFT OUTER JOIN JOBTRD AS NT ON JC.JOB_NO = NT.JOB_NO AND JC.BRANCH = NT.BRANCH AND NT.CATEGORY = '3' AND JC.SUB_JOB = NT.SUB_JOB " +
				"LEFT OUTER JOIN "+ TableName.Master_Table +".dbo.PORT AS PD ON PD.CODE = SF.DISC_PORT "+
				"LEFT OUTER JOIN "+ TableName.Master_Table +".dbo.PORT AS PD2 ON PD2.CODE = SF.LOAD_PORT "+
				"WHERE J.JOB_NO = '"+ SqlQuote(Job_No) +"' AND J.BRANCH = '"+ SqlQuote(BranchID) +"' AND JC.SUB_JOB = '"+ SqlQuote(Sub_Job) +"'";
		
		
			bool res = DBConnect.GetTableRecords(TableName.Report_Table_Shipping ,strSavedRecord, ref dsRecord);
			if(!res) { return false; }

			// Load JCONTAINE Info Table
			strSavedRecord = "SELECT * FROM JCONTAINE WHERE JOB_NO = '"+ SqlQuote(Job_No) +"' "+
				"AND BRANCH = '"+ SqlQuote(BranchID) +"'";
			res = DBConnect.GetTableRecords(TableName.Report_Table_Container, strSavedRecord, ref dsRecord);
			if(!res) { return false; }

			// The joins can return several header rows; DeleteExtraRecord keeps only one of them.
			return DeleteExtraRecord(ref dsRecord);
		}
		#endregion

		/// <summary>
		/// Deletes every header row except the last, stepping the index while it is below Count -
		/// 1. For rows loaded as unchanged, Delete only marks them, so Count stays fixed until
		/// AcceptChanges removes the marked rows. With 3 rows, indices 0 and 1 are deleted and row
		/// 2 remains. With 0 or 1 rows the loop never runs. A missing table throws; the error is
		/// shown in a message box and the method returns false.
		/// </summary>
		public bool DeleteExtraRecord(ref DataSet dsRecord)
		{
			bool isDelete = false;
			int RecordCnt = 0;
			try 	{
				while (dsRecord.Tables[TableName.Report_Table_Shipping].Rows.Count - 1 > RecordCnt)
				{
					dsRecord.Tables[TableName.Report_Table_Shipping].Rows[RecordCnt].Delete();
					RecordCnt = RecordCnt + 1;
				}
				dsRecord.Tables[TableName.Report_Table_Shipping].AcceptChanges();
				isDelete = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Source + "\n" + exp.Message,
					"Delete Record" ,MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return isDelete;
		}

		/// <summary>
		/// Walks the output tables and copies into each from the input table of the same name;
		/// output tables with other names are skipped. The first copy that fails stops the walk and
		/// returns false.
		/// </summary>
		public bool AssignReportRecord(DataSet OutputTable,DataSet InputTable)
		{
			foreach (DataTable dt in OutputTable.Tables)
			{
				switch (dt.TableName)
				{
					case TableName.Report_Table_Shipping:
						if (!AssignHeaderRecord(InputTable.Tables[dt.TableName] ,dt)) { return false; }
						break;
					case TableName.Report_Table_Container:
						if (!AssignContainerRecord(InputTable.Tables[dt.TableName] ,dt)) { return false; }
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Copies each input row into a new output row under new column names. Booking_No, HS_Code,
		/// Receipt_Place, Pre_Vessel, Pre_Voyage and Del_Place are always empty strings. A missing
		/// input column or a null input table throws; the error is caught and shown, the method
		/// returns false, and rows already added stay in OutputTable.
		/// </summary>
		private bool AssignHeaderRecord(DataTable InputTable,DataTable OutputTable)
		{
			bool isAssign = false;
			try
			{
				foreach (DataRow row in InputTable.Rows)
				{
					DataRow newRow = OutputTable.NewRow();
					
					newRow["Job_No"] =  row["JOB_NO"];
					newRow["Branch"] = row["BRANCH"];
					newRow["L_Code"] = row["L_TRADER"];
					newRow["L_Name"] = row["L_NAME"];
					newRow["L_Address1"] = row["L_ADD1"];
					newRow["L_Address2"] = row["L_ADD2"];
					newRow["L_Address3"] = row["L_ADD3"];
					newRow["L_Address4"] = row["L_ADD4"];
					newRow["O_Code"] = row["O_TRADER"];
					newRow["O_Name"] = row["O_NAME"];
					newRow["O_Address1"] = row["O_ADD1"];
					newRow["O_Address2"] = row["O_ADD2"];
					newRow["O_Address3"] = row["O_ADD3"];
					newRow["O_Address4"] = row["O_ADD4"];
					newRow["N_Code"] = row["N_PARTY"];
					newRow["N_Name"] = row["N_NAME"];
					newRow["N_Address1"] = row["N_ADD1"];
					newRow["N_Address2"] = row["N_ADD2"];
					newRow["N_Address3"] = row["N_ADD3"];
					newRow["N_Address4"] = row["N_ADD4"];
					newRow["Booking_No"] = "";
					newRow["HS_Code"] = "";
					newRow["Marking"] = row["MARKING"];
					newRow["Good_Desc1"] = row["GOOD_DESC1"];
					newRow["Good_Desc2"] = row["GOOD_DESC2"];
					newRow["Vessel_Name"] = row["VESSEL"];
					newRow["Vessel_ID"] = row["VESSEL_ID"];
					newRow["Voyage_No"] = row["VOY_NO"];
					newRow["Receipt_Place"] = "";
					newRow["Disc_Port"] = row["DISC_PORT"];
					newRow["Disc_Port_Desc"] = row["DISC_PORT_DESC"];
					newRow["Pre_Vessel"] = "";
					newRow["Pre_Voyage"] = "";
					newRow["Load_Port"] = row["LOAD_PORT"];
					newRow["Load_Port_Desc"] = row["LOAD_PORT_DESC"];
					newRow["Del_Place"] = "";
					
					OutputTable.Rows.Add(newRow);
				}
				isAssign = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Source + "\n" + exp.Message ,"Assign Header Record" ,MessageBoxButtons.OK ,MessageBoxIcon.Error);
			}
			return isAssign;
		}
		
		/// <summary>
		/// Only the key, container and seal numbers come from the input rows. Package, weight and
		/// measurement are written as 0, and the int 0 is converted to the Double column type.
		/// Their units are written as empty strings.
		/// </summary>
		private bool AssignContainerRecord(DataTable InputTable,DataTable OutputTable)
		{
			bool isAssign = false;
			try
			{
				foreach (DataRow row in InputTable.Rows)
				{
					DataRow newRow = OutputTable.NewRow();
					
					newRow["Job_No"] =  row["JOB_NO"];
					newRow["Branch"] = row["BRANCH"];
					newRow["Container_No"] = row["CT_NO"];
					newRow["Seal_No"] = row["SEAL_NO"];
					
					newRow["Package_No"] = 0;
					newRow["Gross_Weight"] = 0;
					newRow["Gross_Unit"] = "";
					newRow["Measurement"] = 0;
					newRow["Measure_Unit"] = "";

					OutputTable.Rows.Add(newRow);

				}
				isAssign = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Source + "\n" + exp.Message ,"Assign Container Record" ,MessageBoxButtons.OK ,MessageBoxIcon.Error);
			}
			return isAssign;
		}


	}
}
