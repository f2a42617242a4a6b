/*
 * Base for the clinic-case extractor agents: by default it streams every legacy row of the agent's
 * data type out of the legacy database, and it gives subclasses helpers that turn legacy text
 * values into target IDs. Each lookup helper takes the first cache entry held under the text and
 * wraps its Id with a custom-field name through Frame.AggregateId. When nothing matches, the text
 * itself is returned. The field-name properties are shared with StaticDataAgent, which defines the
 * custom fields under those same names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// Base class for all importer agents.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Source of the legacy rows read by the default GetItemsAsync.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <inheritdoc/>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		// Streams rows lazily, so cancelling the token stops reading the legacy table.
		return LegacyDb.ListAsync<TData>(Token);
	}

	/// <summary>
	/// Picks which case-type field a value belongs to: Type_1 maps to the category field, Type_2 to
	/// the sub-category field.
	/// </summary>
	internal enum Case_Type { Type_1, Type_2 }

	/// <summary>
	/// These names are both the custom-field definition IDs created by StaticDataAgent and the
	/// category passed to Frame.AggregateId, so the two must stay the same.
	/// </summary>
	protected static string CustomField_AdverseParties { get; } = CustomFieldDefinitionPacketNames.Custom_AdverseParties;
	protected static string CustomField_CaseType_1 { get; } = CustomFieldDefinitionPacketNames.Custom_Category;
	protected static string CustomField_CaseType_2 { get; } = CustomFieldDefinitionPacketNames.Custom_CaseSubCategory;
	protected static string CustomField_ClientRole { get; } = CustomFieldDefinitionPacketNames.Custom_ClientRole;
	protected static string CustomField_ClinicType { get; } = CustomFieldDefinitionPacketNames.Custom_Source;
	protected static string CustomField_Income { get; } = CustomFieldDefinitionPacketNames.Custom_Income;
	protected static string CustomField_IncomePeriod { get; } = CustomFieldDefinitionPacketNames.Custom_IncomePeriod;
	protected static string CustomField_MatterDisposition { get; } = CustomFieldDefinitionPacketNames.Custom_Disposition;

	/// <summary>
	/// Used as the Id, reference code, subject and description of the journal matter that
	/// StaticDataAgent creates.
	/// </summary>
	protected static string JournalMatterId { get; } = CustomFieldDefinitionPacketNames.JournalMatterId;

	/// <summary>
	/// Determines ClinicType ID from lookup.
	/// </summary>
	protected static string GetClinicType_Id(string TextValue, ClinicTypeCache_BySubject Cache)
	{
		// Falls back to the raw legacy text when the cache has no entry for it.
		string Output = TextValue;

		var match = Cache.ByIds[TextValue].FirstOrDefault();
		if (match is not null)
		{
			Output = Frame.AggregateId(
				$"{match.Id}", CustomField_ClinicType);
		}

		return Output;
	}

	/// <summary>
	/// Determines CaseType ID from lookup.
	/// </summary>
	protected static string GetCaseType_Id(string TextValue, CaseTypeCache_BySubject Cache, Case_Type Case_Type)
	{
		string Output = TextValue;

		// The category fed to AggregateId decides which preset field the ID belongs to, so the
		// same legacy text gives different IDs for Type_1 and Type_2.
		string aggregateCategory = Case_Type == Case_Type.Type_1
			? CustomField_CaseType_1
			: CustomField_CaseType_2;

		// Only the first cached entry is used when several share the same text.
		var match = Cache.ByIds[TextValue].FirstOrDefault();
		if (match is not null)
		{
			Output = Frame.AggregateId(
				$"{match.Id}", aggregateCategory);
		}

		return Output;
	}

	/// <summary>
	/// Determines Disposition ID from lookup.
	/// </summary>
	protected static string GetDisposition_Id(string TextValue, CustomFieldOptions_DispositionCache_BySubject Cache)
	{
		string Output = TextValue;

		var match = Cache.ByIds[TextValue].FirstOrDefault();
		if (match is not null)
		{
			Output = Frame.AggregateId(
				$"{match.Id}", CustomField_MatterDisposition);
		}

		return Output;
	}

	/// <summary>
	/// Determines Court ID from lookup.
	/// </summary>
	protected static string GetCourt_Id(string TextValue, CourtCache_BySubject Cache)
	{
		string Output = TextValue;

		var match = Cache.ByIds[TextValue].FirstOrDefault();
		if (match is not null)
		{
			Output = Frame.AggregateId(
				$"{match.Id}", CustomFieldDefinitionPacketNames.Court);
		}

		return Output;
	}

	/// <summary>
	/// Determines UserID from Username lookup.
	/// </summary>
	/// <returns>ID</returns>
	protected static string GetUserIdByUserName(string UserName, UserCache_ByUsername Cache)
	{
		string Output = UserName;

		// An empty or null user name starts from the built-in admin ID.
		if (UserName.IsNullOrEmpty())
		{
			Output = Builtin_Users.Admin.Id;
		}

		// A cache match overrides both the raw name and the admin fallback, and its Id is returned
		// as plain text rather than as an aggregate ID.
		var match = Cache.ByIds[UserName].FirstOrDefault();
		if (match is not null)
		{
			Output = $"{match.Id}";
		}

		return Output;
	}

	/// <summary>
	/// Determines UserID from FullName lookup.
	/// </summary>
	/// <returns>ID</returns>
	protected static string GetUserIdByFullName(string FullName, UserCache_ByFullName Cache)
	{
		// With no match the null Id interpolates to an empty string, so the result is "" rather
		// than the full name.
		string Output = $"{Cache.ByIds[FullName].FirstOrDefault()?.Id}";

		return Output;
	}
}
