/*
 * Central names for the database tables and the report DataTables; the Report_Table_ constants
 * must match the tables the report classes build and fill. Master_Table is read once from the
 * TableDB app setting, becomes empty if the setting is missing, and prefixes the PORT joins.
 */
using System.Configuration;

namespace SelteVan
{
    public class TableName
    {
      #region "Connetion DB"
        public const string Table_JobFile = ("JOBFILE");
        public const string Table_SeaFile = ("SEAFILE");
        public const string Table_JCombine = ("JCOMBINE");
        public const string Table_JContaine = ("JCONTAINE");
        public const string Table_JobTrader = ("JOBTRD");
        public const string Table_Port = ("PORT");

        public static string Master_Table = string.Format("{0}", ConfigurationSettings.AppSettings["TableDB"]);

        public const string Report_Table_Shipping = ("ShippingInstruction");
        public const string Report_Table_Container = ("Container_Info");
        public const string Report_Table_JobSheet = ("Job_Sheet");
       #endregion
    }
}
