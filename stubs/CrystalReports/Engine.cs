// Stand-in for Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine), a renderer that
// no registry here serves. It loads no .rpt layout: a report only keeps the data set and the formula
// texts bound to it, which the stand-in CrystalReportViewer shows as they are.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        internal DataSet DataSource = new DataSet();

        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        /// <summary>
        /// Lets go of the bound data, as closing a loaded report frees what the engine holds for it.
        /// </summary>
        public void Close()
        {
            DataSource = new DataSet();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
    }

    public class FormulaFieldDefinitions
    {
        internal readonly List<FormulaFieldDefinition> Fields = new List<FormulaFieldDefinition>();

        /// <summary>
        /// With no layout loaded, a formula comes into being the first time it is named.
        /// </summary>
        public FormulaFieldDefinition this[string name]
        {
            get
            {
                FormulaFieldDefinition field = Fields.Find(f => f.Name == name);
                if (field == null)
                {
                    field = new FormulaFieldDefinition { Name = name };
                    Fields.Add(field);
                }
                return field;
            }
        }
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; internal set; }

        public string Text { get; set; }
    }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }
}
