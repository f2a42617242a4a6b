/*
 * Closes DefaultObjectDefinition over DefaultActivityFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultActivityDefinition : DefaultObjectDefinition<DefaultActivityFieldSet>;
