/*
 * Closes DefaultObjectDefinition over DefaultCreditAllocationFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultCreditAllocationDefinition : DefaultObjectDefinition<DefaultCreditAllocationFieldSet>;
