/*
 * Shared base for the ProLaw extractor agents. It streams every row of the agent's data type from
 * the legacy database, and it offers static helpers that turn raw source IDs into prefixed
 * migration IDs and choose the parents of a docket. LegacyDb and TargetTimeZone are required init
 * properties, so both must be set when the agent is created.
 */
using System.Threading;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw;

using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Attributes;
using UniversalMigrator.Extract.ProLaw.Legacy;

internal abstract partial class Agent<TData, TOptions>
	:QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// GetItemsAsync reads all of the agent's rows from this database, so it has to be set before
	/// items are listed.
	/// </summary>
	public required LegacyDatabase LegacyDb
		{ protected get; init; }
	
	public required Target_TimeZone_Resolved TargetTimeZone
		{ protected get; init; }
	
	/// <summary>
	/// Hands back the legacy database's stream of TData for this agent's type and passes the
	/// cancellation token on unchanged.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		IAsyncEnumerable<TData> Results = LegacyDb.ListAsync<TData>(Token);
		return Results;
	}
	
	/// <summary>
	/// A null Id becomes "0", so callers always get a non-null company ID; any other value is
	/// returned as is.
	/// </summary>
	protected static string GetCompanyId(
		string? Id)
	{
		string Output = Id ?? "0";
		return Output;
	}
	
	/// <summary>
	/// A column counts as real only when it is custom, is not calculated, and has a nonzero
	/// computed control type. Its report type text must also compare against
	/// CustomReportTypes.Contact and Matter.
	/// </summary>
	protected static bool IsCustomColumnReal(
		ColumnDefinition Input)
	{
		return
			Input.IsCustom &&
			!Input.IsCalculated &&
			Input.ControlType_Computed != 0 &&
			Input.CustomReportType.AsText().Equals(CustomReportTypes.Contact, CustomReportTypes.Matter);
	}
	
	/// <summary>
	/// Each Get...Id helper applies its own entity prefix from MigrationDbContextPrefixes to the
	/// raw Id through PrefixId.
	/// </summary>
	protected static string GetActivityCodeId(
		string Id)
	{
		return MigrationDbContextPrefixes.ActivityCode
			.PrefixId(Id);
	}
	
	protected static string GetActivityCodeCategoryId(
		string Id)
	{
		return MigrationDbContextPrefixes.ActivityCodeCategory
			.PrefixId(Id);
	}
	
	protected static string GetTaskCodeId(
		string Id)
	{
		return MigrationDbContextPrefixes.TaskCode
			.PrefixId(Id);
	}
	
	protected static string GetTaskCodeCategoryId(
		string Id)
	{
		return MigrationDbContextPrefixes.TaskCodeCategory
			.PrefixId(Id);
	}
	
	protected static string GetMatterCategoryParticipantId(
		string Id)
	{
		return MigrationDbContextPrefixes.MatterCategoryParticipant
			.PrefixId(Id);
	}
	
	protected static string GetMatterCategoryId(
		string Id)
	{
		return MigrationDbContextPrefixes.MatterCategory
			.PrefixId(Id);
	}
	
	/// <summary>
	/// Activity components take the MatterComponent prefix.
	/// </summary>
	protected static string GetActivityComponentId(
		string Id)
	{
		return MigrationDbContextPrefixes.MatterComponent
			.PrefixId(Id);
	}
	
	/// <summary>
	/// As with GetCompanyId, a null reference code is replaced by "0" before the DmsClient prefix
	/// is applied.
	/// </summary>
	protected static string GetDmsClientId(
		string? ClientReferenceCode)
	{
		return MigrationDbContextPrefixes.DmsClient
			.PrefixId(ClientReferenceCode ?? "0");
	}
	
	/// <summary>
	/// Builds the parent list for one docket, tagging each ID with its table. Matters win over
	/// contacts, and the unmapped placeholder is used only when there are neither and Include_None
	/// is set.
	/// </summary>
	protected static List<(string SourceId, string SourceType)> GetDocketParents(
		string DocketId,
		bool Include_None,  // discover if there are None/Unlinked Ids
		DocketMattersByDocket DocketMattersByDocket,
		DocketContactsByDocket DocketContactsByDocket)
	{
		List<(string SourceId, string SourceType)> Output = [];
		
		// Duplicates are removed and the IDs sorted, so the output order is stable. For example,
		// rows M2, M1, M2 give M1, M2.
		List<string> Matters = DocketMattersByDocket.ByIds[DocketId]
			.Select(x => x.MatterId)
			.Distinct()
			.Order()
			.ToList();
		
		List<string> Contacts = DocketContactsByDocket.ByIds[DocketId]
			.Select(x => x.ContactId)
			.Distinct()
			.Order()
			.ToList();
		
		bool HasMatters = Matters.Any();
		bool HasParents = Matters.Any() || Contacts.Any();
		
		foreach (string MatterId in Matters) Output.Add((MatterId, MigrationDbContextTables.MatterPacket));
		// Contacts are added only when the docket has no matters. For example, matters {M1} and
		// contacts {C1} give just (M1, MatterPacket).
		if (!HasMatters) foreach (string ContactId in Contacts) Output.Add((ContactId, MigrationDbContextTables.ContactPacket));  // "Matters" will shadow "Contacts"
		// With no matters, no contacts and Include_None true, the result is one entry: the
		// None-prefixed ID "1" in the unmapped-entity table. With Include_None false, the list is
		// empty.
		if (!HasParents && Include_None) Output.Add((MigrationDbContextPrefixes.None.PrefixId("1"), MigrationDbContextTables.UnmappedEntityPacket));
		
		return Output;
	}
}
