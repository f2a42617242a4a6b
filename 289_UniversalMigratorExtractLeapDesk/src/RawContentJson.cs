/*
 * Record adding two init-only, object-typed values, Item and Detail, to DisplayRecord.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    record RawContentJson : DisplayRecord
    {
        public object Item { get; init; }

        public object Detail { get; init; }
    }
}
