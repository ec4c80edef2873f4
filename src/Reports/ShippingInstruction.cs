using CrystalDecisions.CrystalReports.Engine;

namespace SelteVan.Reports
{
    /// <summary>
    /// Strongly typed wrapper around the embedded ShippingInstruction.rpt.
    /// </summary>
    public class ShippingInstruction : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ShippingInstruction()
        {
        }

        /// <summary>
        /// The setter ignores assignments, so the report always loads from ShippingInstruction.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ShippingInstruction.rpt";
            }
            set
            {
                // Do nothing.  We don't allow you to change the source dynamically
            }
        }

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
        /// This must match the embedded resource name, which is the namespace plus the file name.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "SelteVan.Reports.ShippingInstruction.rpt";
            }
            set
            {
                // Do nothing.  We don't allow you to change the source dynamically
            }
        }
    }
}
