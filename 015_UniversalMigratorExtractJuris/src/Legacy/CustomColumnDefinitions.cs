/*
 * Parses a comma-separated column definition into a CustomColumnDefinition, returning null instead
 * of throwing when the text does not fit.
 */
using System;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal static class CustomColumnDefinitions
    {
        public static CustomColumnDefinition? Parse(string? Input)
        {
            CustomColumnDefinition? parsed = null;
            var segments = Input.Coalesce().SplitComma(StringSplitOptions.RemoveEmptyEntries);
            // Exactly four non-empty segments are required; for example Ref,C,30,X gives Column
            // Ref, Kind Character and Length 30.
            if (segments is not null
                && segments.Length == 4)
            {
                var column = segments[0];
                if (column is not null
                    && column.IsNotBlank())
                {
                    var kind = CustomColumnDefinitionKinds.Parse(segments[1]);
                    var length = segments[2]
                        .Parse()
                        .AsLong()
                        .TryGetValue();
                    // The fourth segment must be non-blank but is not stored, and a length that
                    // does not parse as a long yields null.
                    if (length.HasValue
                        && segments[3].IsNotBlank())
                    {
                        parsed = new CustomColumnDefinition()
                        {
                            Column = column,
                            Kind = kind,
                            Length = length.GetValueOrDefault(),
                        };
                    }
                }
            }
            return parsed;
        }
    }
}
