/*
 * Closes DefaultObjectDefinition over DefaultCommunicationFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultCommunicationDefinition : DefaultObjectDefinition<DefaultCommunicationFieldSet>;
