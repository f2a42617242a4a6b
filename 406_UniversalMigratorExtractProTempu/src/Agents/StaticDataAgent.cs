/*
 * Supplies a fixed set of custom field definition packets for contacts and calendar entries as
 * static data for the extraction run. GetItemsAsync walks a hard-coded table of item type, subject
 * and field kind. It keeps the rows whose item type one of the two include options accepts as a
 * parent and yields one created definition frame per kept row. ConvertItemAsync then passes each
 * item on unchanged, so the packets reach the output in table order.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Cysharp.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ProTempus.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{

	/// <summary>
	/// Consulted together with the calendar-entry option, so a row is emitted when either of the
	/// two accepts its item type as a parent.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition {protected get; init; }
	public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Identity conversion: the packets are already complete when GetItemsAsync produces them, so
	/// each input is yielded once, as is.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}
	/// <summary>
	/// Nothing is read from a source database; the table below is the only data, and the token is
	/// not checked.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string ItemType, string Subject, string Kind)[] DefinitionKinds =
		[
			(MigrationDbContextTables.ContactPacket, ContactCustom_1, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, ContactCustom_2, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, ContactCustom_3, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, ContactCustom_4, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Originator, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse_Name, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.CalendarEntryPacket, CalendarMemo_1, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.CalendarEntryPacket, CalendarMemo_2, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.CalendarEntryPacket, CalendarMemo_3, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.CalendarEntryPacket, CalendarMemo_4, CustomFieldDefinitionPacketKind.TextLine),
		];
		// Thirteen rows in all: nine for contacts and four for calendar entries.
		foreach (var (ItemType, Subject, Kind) in DefinitionKinds)
		{
			// For example, if only the contact item type is accepted, the nine contact rows are
			// emitted and the four calendar rows are skipped.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(ItemType) || Include_CalendarEntryCustomFieldDefinition.Includes_Parent(ItemType))
			{
				yield return new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(ItemType, Subject),
						Kind = Kind,
						Subject = Subject,
						Parent =
						{
							Type = ItemType
						},
					},
				}.Create();
			}
		}
	}
}
