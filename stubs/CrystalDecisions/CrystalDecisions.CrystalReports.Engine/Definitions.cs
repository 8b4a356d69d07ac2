// Stands in for Crystal Reports' report and data definitions (sections and parameter fields) that the
// generated report wrappers read by position. A blank placeholder layout has no sections; its
// parameter fields are the ones the code has set.
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Sections
    {
        internal List<Section> Items { get; } = new List<Section>();

        public Section this[int index] => Items[index];
    }

    public class Section
    {
        public string Name { get; internal set; }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class ParameterFieldDefinitions
    {
        internal List<ParameterFieldDefinition> Items { get; } = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[int index] => Items[index];

        public ParameterFieldDefinition this[string name] => Items.FirstOrDefault(x => x.Name == name);
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; }

        internal object Value { get; set; }
    }
}
