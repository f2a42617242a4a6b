/*
 * Closes DefaultObjectDefinition over DefaultActivityCategoryFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultActivityCategoryDefinition : DefaultObjectDefinition<DefaultActivityCategoryFieldSet>;
