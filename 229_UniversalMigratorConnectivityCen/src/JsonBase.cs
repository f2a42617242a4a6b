/*
 * Common base record for this namespace's JSON types; it adds nothing to JsonRecord.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

#pragma warning disable CA1010, CA1711
public record JsonBase : JsonRecord { }
#pragma warning restore CA1010, CA1711
