/*
 * Holds one project as JSON data: identity fields, dates, contact numbers, user lists, phases,
 * sections, tags and the current user's access flags, all as required init-only properties.
 * Collection properties are nullable ImmutableArray values read and written through
 * ImmutableArrayConverter. Nested objects reuse other JSON records such as PersonJson, SectionJson
 * and TagJson. The debugger override appends the project name, the archive flag and the phase
 * name.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Tallerel.Json.Converters;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ProjectJson : JsonBase<long>
{
	/// <summary>
	/// Nullable value types accept a JSON null, but because the member is required, the key itself
	/// must still appear in the payload.
	/// </summary>
	[JsonPropertyName( "RootDocFolderID" )]
	public required long? RootDocFolderId { get; init; }

	[JsonPropertyName( "Description" )]
	public required string Description { get; init; }

	[JsonPropertyName( "IncidentDate" )]
	public required DateTime? IncidentDate { get; init; }

	[JsonPropertyName( "PhaseDate" )]
	public required DateTime? PhaseDate { get; init; }

	/// <summary>
	/// The type is Nullable of the struct ImmutableArray, so the property can hold no value at all,
	/// which is different from an empty array; check HasValue before reading it.
	/// </summary>
	[JsonPropertyName( "Primaries" )]
	[JsonConverter( typeof( ImmutableArrayConverter<UserJson> ) )]
	public required ImmutableArray<UserJson>? Primaries { get; init; }

	[JsonPropertyName( "Team" )]
	[JsonConverter( typeof( ImmutableArrayConverter<UserJson> ) )]
	public required ImmutableArray<UserJson>? Team { get; init; }

	[JsonPropertyName( "SmsNumber" )]
	public required string SmsNumber { get; init; }

	[JsonPropertyName( "SmsNumberCanFax" )]
	public required bool SmsNumberCanFax { get; init; }

	[JsonPropertyName( "CanFax" )]
	public required bool CanFax { get; init; }

	[JsonPropertyName( "EmailAddress" )]
	public required string EmailAddress { get; init; }

	[JsonPropertyName( "ProjectTypeID" )]
	public required long? ProjectTypeId { get; init; }

	[JsonPropertyName( "ProjectTypeName" )]
	public required string ProjectTypeName { get; init; }

	[JsonPropertyName( "OrgName" )]
	public required string OrgName { get; init; }

	[JsonPropertyName( "IsBillingEnabled" )]
	public required bool IsBillingEnabled { get; init; }

	[JsonPropertyName( "IsUserOrgAdmin" )]
	public required bool IsUserOrgAdmin { get; init; }

	[JsonPropertyName( "HasOrgSmsNumber" )]
	public required bool HasOrgSmsNumber { get; init; }

	[JsonPropertyName( "HasOrgFaxNumber" )]
	public required bool HasOrgFaxNumber { get; init; }

	[JsonPropertyName( "ProjectName" )]
	public required string ProjectName { get; init; }

	[JsonPropertyName( "PhaseID" )]
	public required long? PhaseId { get; init; }

	[JsonPropertyName( "CurrentUserAccessLevel" )]
	public required long CurrentUserAccessLevel { get; init; }

	[JsonPropertyName( "Client" )]
	public required PersonJson Client { get; init; }

	[JsonPropertyName( "Sections" )]
	[JsonConverter( typeof( ImmutableArrayConverter<SectionJson> ) )]
	public required ImmutableArray<SectionJson>? Sections { get; init; }

	/// <summary>
	/// Bound to the key "OrgId", not the "...ID" spelling used by the other keys. Default
	/// System.Text.Json name matching is case-sensitive, so the payload must use this exact
	/// spelling.
	/// </summary>
	[JsonPropertyName( "OrgId" )]
	public required long OrgId { get; init; }

	[JsonPropertyName( "Phases" )]
	[JsonConverter( typeof( ImmutableArrayConverter<ProjectPhaseJson> ) )]
	public required ImmutableArray<ProjectPhaseJson>? Phases { get; init; }

	[JsonPropertyName( "Tags" )]
	[JsonConverter( typeof( ImmutableArrayConverter<TagJson> ) )]
	public required ImmutableArray<TagJson>? Tags { get; init; }

	[JsonPropertyName( "PhaseName" )]
	public required string PhaseName { get; init; }

	[JsonPropertyName( "HasManageableSections" )]
	public required bool HasManageableSections { get; init; }

	[JsonPropertyName( "IsArchived" )]
	public required bool IsArchived { get; init; }

	/// <summary>
	/// Adds ProjectName, IsArchived and PhaseName to whatever the base record's debugger builder
	/// produced.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder( System.DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( ProjectName ).Status.Add( IsArchived ).Status.Add( PhaseName );
	}
}
