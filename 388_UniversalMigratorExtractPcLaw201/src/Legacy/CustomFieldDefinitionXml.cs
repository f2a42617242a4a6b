/*
 * Holds one custom field definition under a long Id: its display order, name, description, type
 * and length. Unlike the other legacy records here, it has no query or parser of its own.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

public record CustomFieldDefinitionXml : LegacyRecord<long>
{
	public required long DisplayOrder { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required CustomFieldDefinitionType Type { get; init; }
	public required long Length { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
} // CustomFieldDefinitionXml
