/*
 * Models a custom picklist CSV as three columns, code, description and enabled, and maps each
 * column to a header reference in a picklist CSV configuration.
 */
using System.Collections.Generic;

using PostSharp.Patterns.Model;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    [NotifyPropertyChanged]
    public class CustomPicklistCsvDataModel : CsvDataModel
    {
        public CodeColumnDataModel Code { get; }

        public ColumnDataModel Description { get; }

        public ColumnDataModel Enabled { get; }

        /// <summary>
        /// Yields the columns in fixed order: Code, Description, Enabled.
        /// </summary>
        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return Code;
            yield return Description;
            yield return Enabled;
        }

        /// <summary>
        /// Builds a new configuration on each call from the columns' current header references, so
        /// later column changes need another call.
        /// </summary>
        public CustomFieldDefinitionPicklistCsvConfiguration GetConfig()
        {
            return new CustomFieldDefinitionPicklistCsvConfiguration
            {
                CodeColumn = ((ColumnDataModel)Code).ToHeaderReference(),
                DescriptionColumn = Description.ToHeaderReference(),
                EnabledColumn = Enabled.ToHeaderReference()
            };
        }
    }
}
