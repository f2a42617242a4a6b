/*
 * Holds the column choices for the matter CSV and turns them into a MatterCsvConfiguration;
 * MatterId is its code column. GetColumns yields contact, id, description and status in that fixed
 * order for the base class, and GetConfig maps each one to its header reference.
 */
using System.Collections.Generic;

using PostSharp.Patterns.Model;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    /// <summary>
    /// Column choices for the matter CSV (QKCLIENT).
    /// </summary>
    [NotifyPropertyChanged]
    public class MatterCsvDataModel : CsvDataModel
    {
        public ColumnDataModel ContactId { get; }

        public CodeColumnDataModel MatterId { get; }

        public ColumnDataModel MatterDescription { get; }

        public ColumnDataModel MatterStatus { get; }

        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return ContactId;
            yield return MatterId;
            yield return MatterDescription;
            yield return MatterStatus;
        }

        public MatterCsvConfiguration GetConfig()
        {
            // MatterId is cast to ColumnDataModel so that its header reference comes from the same
            // ToHeaderReference as the plain columns.
            return new MatterCsvConfiguration
            {
                ContactIdColumn = ContactId.ToHeaderReference(),
                MatterIdColumn = ((ColumnDataModel)MatterId).ToHeaderReference(),
                MatterDescriptionColumn = MatterDescription.ToHeaderReference(),
                MatterStatusColumn = MatterStatus.ToHeaderReference()
            };
        }
    }
}
