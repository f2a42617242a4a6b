/*
 * Custom field definition kinds with fixed numeric values 0 to 2; as JSON strings, each member
 * keeps its own name.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public enum CustomFieldDefinitionJsonFieldType
{
	[JsonStringEnumMemberName( "Unknown" )]
	Unknown = 0,
	[JsonStringEnumMemberName( "IndividualField" )]
	IndividualField = 1,
	[JsonStringEnumMemberName( "CollectionSectionHeader" )]
	CollectionSectionHeader = 2
}
