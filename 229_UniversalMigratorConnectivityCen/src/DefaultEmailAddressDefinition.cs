/*
 * Closes DefaultObjectDefinition over DefaultEmailAddressFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultEmailAddressDefinition : DefaultObjectDefinition<DefaultEmailAddressFieldSet>;
