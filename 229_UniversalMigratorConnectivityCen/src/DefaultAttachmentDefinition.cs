/*
 * Closes DefaultObjectDefinition over DefaultAttachmentFieldSet as a named record, adding no
 * members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultAttachmentDefinition : DefaultObjectDefinition<DefaultAttachmentFieldSet>;
