/*
 * Holds the user's column choice for each of the three fields of the first-level category CSV and
 * turns them into a DocumentCategory1CsvConfiguration of header references. GetColumns gives the
 * base class the three columns in a fixed order, and GetConfig reads the same three back.
 */
using System.Collections.Generic;

using PostSharp.Patterns.Model;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    /// <summary>
    /// Column choices for the first-level document category CSV.
    /// </summary>
    [NotifyPropertyChanged]
    public class DocumentCategory1CsvDataModel : CsvDataModel
    {
        public CodeColumnDataModel Id1 { get; }

        public ColumnDataModel Description1 { get; }

        public ColumnDataModel Status1 { get; }

        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return Id1;
            yield return Description1;
            yield return Status1;
        }

        public DocumentCategory1CsvConfiguration GetConfig()
        {
            // The cast makes the Id1 code column use the ToHeaderReference that ColumnDataModel
            // offers, rather than any member that CodeColumnDataModel declares itself.
            return new DocumentCategory1CsvConfiguration
            {
                Id1Column = ((ColumnDataModel)Id1).ToHeaderReference(),
                Description1Column = Description1.ToHeaderReference(),
                Status1Column = Status1.ToHeaderReference()
            };
        }
    }
}
