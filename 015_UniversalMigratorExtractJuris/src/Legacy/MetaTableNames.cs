/*
 * Supplies Matters, a fixed bracketed name string, initialized once for the type.
 */
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal static partial class MetaTableNames
    {
        public static string Matters { get; } = "[$Meta_Table Datafile: FldMatterUDF TBL: Matter]";
    }
}
