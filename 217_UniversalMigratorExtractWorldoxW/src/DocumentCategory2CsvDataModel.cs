/*
 * Holds the column choices for the second-level category CSV and turns them into a
 * DocumentCategory2CsvConfiguration. Id2 is its code column and Id1 is a plain column. GetColumns
 * yields the four columns in a fixed order for the base class, and GetConfig maps each one to its
 * header reference.
 */
using System.Collections.Generic;

using PostSharp.Patterns.Model;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    /// <summary>
    /// Column choices for the second-level document category CSV, whose rows name their parent
    /// category by Id1.
    /// </summary>
    [NotifyPropertyChanged]
    public class DocumentCategory2CsvDataModel : CsvDataModel
    {
        /// <summary>
        /// A plain column here, whereas the first-level model types its Id1 as a code column.
        /// </summary>
        public ColumnDataModel Id1 { get; }

        public CodeColumnDataModel Id2 { get; }

        public ColumnDataModel Description2 { get; }

        public ColumnDataModel Status2 { get; }

        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return Id1;
            yield return Id2;
            yield return Description2;
            yield return Status2;
        }

        public DocumentCategory2CsvConfiguration GetConfig()
        {
            // Only Id2, the single code column, needs the cast to ColumnDataModel before
            // ToHeaderReference; the other three columns are plain already.
            return new DocumentCategory2CsvConfiguration
            {
                Id1Column = Id1.ToHeaderReference(),
                Id2Column = ((ColumnDataModel)Id2).ToHeaderReference(),
                Description2Column = Description2.ToHeaderReference(),
                Status2Column = Status2.ToHeaderReference()
            };
        }
    }
}
