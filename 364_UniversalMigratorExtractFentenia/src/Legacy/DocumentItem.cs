/*
 * Reads document rows from a legacy database into immutable DocumentItem records. ListAsync takes
 * the command text from a resource and passes it, with the connection settings, to
 * LegacyParser.ListAsync. Parser is supplied as the callback that turns each row context into one
 * record. The resulting stream then goes through WhereIsNotDefault before it is returned.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

/// <summary>
/// As a record it gets generated value equality over its properties. Every required property must
/// be set in an object initializer, which is why Parser assigns each one, so adding a property
/// means adding a line there.
/// </summary>
internal record DocumentItem
	: BaseRecord, IEquatable<DocumentItem>
{
	public required Guid? ParentDocumentItemId { get; init; }
	
	public required Guid? MatterId { get; init; }
	
	public required Guid? DocumentCategoryId { get; init; }
	
	public required DocumentItemType Type { get; init; }
	
	public required string Name { get; init; }
	
	public required string RelativeFilePath { get; init; }
	
	public required string ExternalDocumentReferenceId { get; init; }
	
	public required long FileSize { get; init; }
	
	public required long Version { get; init; }
	
	public required string Notes { get; init; }
	
	public required bool IsInvoice { get; init; }
	
	public required bool IsPersisted { get; init; }
	
	public required bool IsPersistedToServer { get; init; }
	
	public required bool IsPersistedToCloud { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
	{
		// Extends the base debugger text with the item's Type in the Type section and its Name in
		// the Data section.
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Type
			.Add(Type)
			.Data
			.Add(Name);
	}

	/// <summary>
	/// Maps one row to a record. The document type is read as a long and converted by
	/// DocumentItemTypes.Parse. The string fields are read with NullIfEmptyOrWhiteSpace set. The
	/// id, display and audit fields come from the same context helpers the other legacy records
	/// here use.
	/// </summary>
	static DocumentItem Parser(
		DataReaderParserContext Context)
	{
		return new DocumentItem()
		{
			Id = Context.Id(Field.InternalId),
			Type = DocumentItemTypes.Parse(Context.TryParseLong(Field.DocumentItem.DocumentType)),
			ParentDocumentItemId = Context.ForeignKey(Field.ParentDocumentId),
			MatterId = Context.MatterId(Field.MatterInternalId),
			DocumentCategoryId = Context.ForeignKey(Field.DocumentItem.CategoryInternalId),
			ExternalDocumentReferenceId = Context.TryParseString(Field.DocumentItem.ExternalDocumentReferenceId, NullIfEmptyOrWhiteSpace: true),
			FileSize = Context.TryParseLong(Field.DocumentItem.FileSize),
			Name = Context.TryParseString(Field.DocumentItem.DocumentName, NullIfEmptyOrWhiteSpace: true),
			RelativeFilePath = Context.TryParseString(Field.DocumentItem.RelativeFilePath, NullIfEmptyOrWhiteSpace: true),
			Version = Context.TryParseLong(Field.DocumentItem.Version),
			Notes = Context.TryParseString(Field.DocumentItem.Notes, NullIfEmptyOrWhiteSpace: true),
			IsInvoice = Context.TryParseBool(Field.DocumentItem.IsInvoice),
			IsPersisted = Context.TryParseBool(Field.DocumentItem.IsPersisted),
			IsPersistedToServer = Context.TryParseBool(Field.DocumentItem.IsPersistedToServer),
			IsPersistedToCloud = Context.TryParseBool(Field.DocumentItem.IsPersistedToCloud),

			DisplayName = Context.DisplayName(Field.DisplayName),
			DisplayText = Context.DisplayText(Field.DisplayText),
			Created_At_Utc = Context.Created_At(Field.Created_At),
			Updated_At_Utc = Context.Updated_At(Field.Updated_At),
			Created_By = Context.Created_By(Field.Created_By),
			Updated_By = Context.Updated_By(Field.Updated_By),
		};
	}

	public static IAsyncEnumerable<DocumentItem> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The command text comes from the ListDocumentItems resource rather than being written in
		// code.
		var commandText = Properties.Resources.ListDocumentItems;

		return LegacyParser
			.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser: Parser,
				commandText,
				Token)
			.WhereIsNotDefault();
	}
}
