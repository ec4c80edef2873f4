/*
 * Builds ReportViewer forms against the sample job and shows each one with ShowLoaded, which pumps
 * Windows messages on the test thread until a worker has bound the report to the viewer. The tests
 * then check the bound report's type and the viewer's text, which lists each column with its
 * value. One test closes the form with Escape and checks that the report is disposed as well. The
 * last test needs no database: it checks that the cached report classes make a new report of their
 * kind, sited like themselves. The assembly attribute runs the tests one at a time.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using SelteVan.Reports;
using SolvoRio.Library.DBComponents;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelteVan.Tests
{
    /// <summary>
    /// One test a job, on the sample job J26-0001 / PKG / 001 of the database that db/start.sh starts.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Shows the form as Application.Run would and pumps its messages until the worker has bound
        /// the report to the viewer.
        /// </summary>
        private static CrystalReportViewer ShowLoaded(ReportViewer form)
        {
            // With a Windows Forms context on this thread, anything posted back through the
            // current synchronization context is queued to this thread's messages, which the
            // DoEvents loop below drains.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Mono raises Load, which starts the worker, before the form's first handle knows its
            // thread; made here first, the worker's Invoke comes back to this thread instead of
            // making the loading panel's window on the worker.
            IntPtr handle = form.Handle;
            // Show starts no message loop of its own, so the loop below stands in for
            // Application.Run.
            form.Show();
            // Controls gives null for a name it lacks, and the loop below would then throw a
            // NullReferenceException.
            CrystalReportViewer viewer = (CrystalReportViewer)form.Controls["crystalReportViewer1"];
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // The loop stops once a report is bound or after 60 seconds; on timeout it returns a
            // viewer with no source, so the caller's type assertion fails instead of hanging.
            while (viewer.ReportSource == null && DateTime.Now < deadline)
            {
                Application.DoEvents();
                // The sleep keeps the wait from spinning a core between pumps.
                Thread.Sleep(10);
            }
            return viewer;
        }

        [Fact]
        public void ShippingInstructionShowsTheJobAndEscapeClosesIt()
        {
            bool ok = false;
            // The constructor without a report type gives the Shipping Instruction and reports
            // through ok whether it succeeded.
            ReportViewer form = new ReportViewer("J26-0001", "PKG", "001", ref ok);
            Assert.True(ok);
            CrystalReportViewer viewer = ShowLoaded(form);

            Assert.IsType<ShippingInstruction>(viewer.ReportSource);
            Assert.Contains("O_Name: Pacific Rim Imports Pte Ltd", viewer.Text);
            Assert.Contains("Vessel_Name: MV SEA ORCHID", viewer.Text);
            Assert.Contains("Container_No: TGHU1234567", viewer.Text);
            bool reportDisposed = false;
            ((ReportDocument)viewer.ReportSource).Disposed += delegate { reportDisposed = true; };

            // OnKeyUp is protected, so reflection raises it as a released Escape key would; the
            // form must then dispose itself.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.True(form.IsDisposed);
            Assert.True(reportDisposed);
        }

        [Fact]
        public void JobSheetThroughTheCallersConnectionsCarriesTheCompanyName()
        {
            DBMethods DBConnect = new DBMethods();
            DBMethods TableDBConnect = new DBMethods();
            // The caller opens both connections first, as Program does.
            Assert.True(DBConnect.OpenDBConnection("SystemDB") && TableDBConnect.OpenDBConnection("TableDB"));
            bool ok = false;
            // The using block disposes the form, since nothing here closes it.
            using (ReportViewer form = new ReportViewer(DBConnect, TableDBConnect, "J26-0001", "PKG", "001", Report_Type.Job_Sheet, ref ok))
            {
                CrystalReportViewer viewer = ShowLoaded(form);

                Job_Sheet report = Assert.IsType<Job_Sheet>(viewer.ReportSource);
                // The formula text is a quoted report string: the name is wrapped in single quotes
                // and its apostrophe doubled, so M'sia appears as M''sia.
                Assert.Equal("'Seri Pelabuhan Logistics (M''sia) Sdn Bhd'", report.DataDefinition.FormulaFields["Branch_Name"].Text);
                Assert.Contains("Customer: Tanjung Steel Works Sdn Bhd", viewer.Text);
                Assert.Contains("Seal_No: SL-001123", viewer.Text);
            }
        }

        [Fact]
        public void CachedReportsCreateAFreshReportOfTheirKindWithTheirSite()
        {
            // Adding a component to a Container gives it a Site, so there is a site for
            // CreateReport to pass on.
            using (Container container = new Container())
            {
                CachedShippingInstruction shipping = new CachedShippingInstruction();
                CachedJob_Sheet jobSheet = new CachedJob_Sheet();
                container.Add(shipping);
                container.Add(jobSheet);

                ReportDocument first = shipping.CreateReport();
                Assert.IsType<ShippingInstruction>(first);
                Assert.Same(shipping.Site, first.Site);
                // A second call returns a new report, not the one already made.
                Assert.NotSame(first, shipping.CreateReport());
                ReportDocument sheet = jobSheet.CreateReport();
                Assert.IsType<Job_Sheet>(sheet);
                Assert.Same(jobSheet.Site, sheet.Site);
            }
        }
    }
}
