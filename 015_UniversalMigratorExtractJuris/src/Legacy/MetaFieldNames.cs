/*
 * Tests whether a column name contains FldMatterUDF# followed by one or more digits anywhere,
 * ignoring case: fldmatterudf#12 matches, but FldMatterUDF# alone does not.
 */
using System.Text.RegularExpressions;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal static partial class MetaFieldNames
    {
        [GeneratedRegex(@"FldMatterUDF#\d+", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled)]
        private static partial Regex MatterCustomColumnDefinitionRegex { get; }
        public static bool IsMatterCustomColumn(string ColumnName)
        {
            return MatterCustomColumnDefinitionRegex.IsMatch(ColumnName);
        }
    }
}
