/*
 * Holds the six CSV column selections for document file attributes as a PostSharp change-notifying
 * model. GetColumns hands them to the CsvDataModel base in a fixed order. GetConfig turns each
 * selection into a header reference inside a new DocumentFileAttributeCsvConfiguration.
 */
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.PeltaVik.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Wpf
{
    [NotifyPropertyChanged]
    public class DocumentFileAttributeCsvDataModel : CsvDataModel
    {
        public CodeColumnDataModel NevColumn { get; }

        public ColumnDataModel Name { get; }

        public ColumnDataModel Parents { get; }

        public ColumnDataModel Locations { get; }

        public ColumnDataModel ClientId { get; }

        public ColumnDataModel MatterId { get; }

        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            // The columns are yielded in the same order they are declared, with the code column
            // first.
            yield return NevColumn;
            yield return Name;
            yield return Parents;
            yield return Locations;
            yield return ClientId;
            yield return MatterId;
        }

        public DocumentFileAttributeCsvConfiguration GetConfig()
        {
            // NevColumn is cast to ColumnDataModel so it goes through the same ToHeaderReference
            // conversion as the other five columns.
            return new DocumentFileAttributeCsvConfiguration
            {
                NevColumn = ((ColumnDataModel)NevColumn).ToHeaderReference(),
                NameColumn = Name.ToHeaderReference(),
                ParentsColumn = Parents.ToHeaderReference(),
                LocationsColumn = Locations.ToHeaderReference(),
                ClientIdColumn = ClientId.ToHeaderReference(),
                MatterIdColumn = MatterId.ToHeaderReference(),
            };
        }
    }
}
