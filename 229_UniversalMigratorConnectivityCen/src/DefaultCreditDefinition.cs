/*
 * Closes DefaultObjectDefinition over DefaultCreditFieldSet as a named record, adding no members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultCreditDefinition : DefaultObjectDefinition<DefaultCreditFieldSet>;
