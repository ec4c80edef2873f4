/*
 * Wraps the embedded Crystal report Job_Sheet.rpt as a typed ReportClass. LoadJobSheet in the
 * viewer creates it, binds it to its dataset and sets its Branch_Name formula. The fixed resource
 * properties tell the report engine which embedded file to load. The section properties give named
 * access to the loaded definition's sections by position. CachedJob_Sheet implements ICachedReport
 * for report caching and creates a fresh Job_Sheet on each request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace SelteVan.Reports
{
    public class Job_Sheet : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public Job_Sheet()
        {
        }

        /// <summary>
        /// The setter ignores its value, so the report always uses this resource.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "Job_Sheet.rpt";
            }
            set
            {
                // Do nothing.  We don't allow you to change the source dynamically
            }
        }

        /// <summary>
        /// Always returns true; the setter discards assignments.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                //Do nothing.  ReportGenerator can only be new
            }
        }

        /// <summary>
        /// Must name the embedded .rpt exactly as it is stored in the assembly, including the
        /// namespace prefix. The setter ignores its value.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "SelteVan.Reports.Job_Sheet.rpt";
            }
            set
            {
             // do do nothing.  We don't allow you to change the source dynamically
            }
        }
        
        /// <summary>
        /// The section accessors read ReportDefinition.Sections by position, 0 through 8, so they
        /// follow the section order saved in the .rpt file. Reordering sections in that file
        /// changes what each name returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
    }
    
    /// <summary>
    /// Component form of the report for caching hosts. Every property setter is empty, so the
    /// values below are fixed.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedJob_Sheet : Component, ICachedReport
    {
        public CachedJob_Sheet()
        {
        }
        
        /// <summary>
        /// Always true, so the report is offered for caching.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Always false, so cached copies do not share database logon information.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Uses the library's default cache timeout constant.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Each call creates a new Job_Sheet and gives it this component's Site, placing the report
        /// in the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            Job_Sheet rpt = new Job_Sheet();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returning null means no customised cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
