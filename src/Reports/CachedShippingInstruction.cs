/*
 * Lets the Crystal Reports engine cache the ShippingInstruction report: it marks the report
 * cacheable with the default timeout and no shared database logon, and builds a fresh report
 * instance on request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace SelteVan.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedShippingInstruction : Component, ICachedReport
    {

        public CachedShippingInstruction()
        {
        }

        /// <summary>
        /// The setters here and below ignore their values, so all three settings stay fixed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Each call creates a new ShippingInstruction and passes on this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ShippingInstruction rpt = new ShippingInstruction();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returning null supplies no custom cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
