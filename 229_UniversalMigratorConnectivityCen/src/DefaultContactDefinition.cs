/*
 * Closes DefaultObjectDefinition over DefaultContactFieldSet as a named record, adding no members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultContactDefinition : DefaultObjectDefinition<DefaultContactFieldSet>;
