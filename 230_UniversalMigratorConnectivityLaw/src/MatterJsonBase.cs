/*
 * Holds one matter record as read from JSON and turns it back into readable text. The properties
 * are filled by the JSON serializer, and five date properties and Tags are read through converters
 * attached to them. ToString and PrintMembers together produce text in the record form "TypeName {
 * members }". The base record's members come first, followed by each matter property in
 * declaration order.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// 	<para>
/// 		Represents the JSON response from a <see cref="ApiClient.GetMatterAsync(string, CancellationToken)"/> call.
/// 	</para>
/// </summary>
/// <remarks>
/// 	<para>
/// 		This is a trimmed list of the properties.
/// 	</para>
/// </remarks>
public record MatterJsonBase : JsonBase<long>
{
    /// <summary>
    /// 	<para>
    ///			Gets the Uuid of this Matter Record
    ///		</para>
    /// </summary>
	public required string Uuid { get; init; }
	/// <summary>
	/// 	<para>
	/// 		Gets the team Id for this Matter.
	///		</para>
	/// </summary>
	public required long? Team_Id { get; init; }
	/// <summary>
	/// Each member below is required but nullable, so an object initializer must set it, while null
	/// stays an accepted value.
	/// </summary>
	public required long? Matter_Client_Id { get; init; }
	public required string? Matter_Client_Uuid { get; init; }
	public required long? Workflow_Id { get; init; }
	public required string? WorkflowName { get; init; }
	public required long? Stage_Id { get; init; }
	public required string? Pipeline_Stage { get; init; }
	public required long? Practice { get; init; }
	public required string? Practice_Name { get; init; }
	public required long? Archived { get; init; }
	public required long? Position { get; init; }
	public required long? Created_By { get; init; }
	public required string? Name { get; init; }
	public required string? Description { get; init; }
	public required string? Description_Parsed { get; init; }
	/// <summary>
	/// Unlike the members around it, Status has a non-nullable type, so it cannot be set to null.
	/// </summary>
	public required MatterJsonStatus Status { get; init; }
	public required string? Display_Number { get; init; }
	public required string? Number { get; init; }
	public required ImmutableArray<CustomFieldValueJson>? Custom_Fields { get; init; }
	public required ImmutableArray<MatterJsonRelation>? Relations { get; init; }
	public required string? Box_Folder_Id { get; init; }
    /// <summary>
    /// The five date members below share this converter, so their JSON values are read through it
    /// rather than the serializer's built-in DateTimeOffset handling.
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public required DateTimeOffset? Close_Date { get; init; }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public required DateTimeOffset? Closed_At { get; init; }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public required DateTimeOffset? Lead_Created_At { get; init; }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public required DateTimeOffset? Due_Date { get; init; }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public required DateTimeOffset? Open_Date { get; init; }
	public required string? Not_Hire_Reason { get; init; }
	public required string? Not_Hire_Note { get; init; }
	public required long? Originating_Timekeeper_Id { get; init; }
	public required long? Billing_Attorney_Id { get; init; }
	public required long? Responsible_Attorney_Id { get; init; }
    /// <summary>
    /// Tags is the only member read through EmbeddedJsonConverter, which is parameterized here with
    /// ApiClientSerializer.
    /// </summary>
    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
	public required ImmutableArray<TagJson>? Tags { get; init; }
	/// <summary>
	/// Replaces the synthesized record ToString. GetType().Name yields the runtime type, so a
	/// derived record prints its own name rather than MatterJsonBase.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		// PrintMembers in this record always returns true, so a space always comes before the
		// closing brace.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Base members are printed first, and the comma is added only when the base wrote something.
	/// Every appended member starts with a leading space, so base output "A" becomes "A, Uuid =
	/// ...", while an empty base gives "{ Uuid = ...".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder))
			builder.Append(',');
		builder.Append($""" Uuid = {Uuid}""");
		// A null value interpolates as an empty string, so an absent Team_Id prints as "Team_Id =
		// " with nothing after it.
		builder.Append($", Team_Id = {Team_Id}");
		builder.Append($", Matter_Client_Id = {Matter_Client_Id}");
		builder.Append($", Matter_Client_Uuid = {Matter_Client_Uuid}");
		builder.Append($", Workflow_Id = {Workflow_Id}");
		builder.Append($", WorkflowName = {WorkflowName}");
		builder.Append($", Stage_Id = {Stage_Id}");
		builder.Append($", Pipeline_Stage = {Pipeline_Stage}");
		builder.Append($", Practice = {Practice}");
		builder.Append($", Practice_Name = {Practice_Name}");
		builder.Append($", Archived = {Archived}");
		builder.Append($", Position = {Position}");
		builder.Append($", Created_By = {Created_By}");
		builder.Append($", Name = {Name}");
		builder.Append($", Description = {Description}");
		builder.Append($", Description_Parsed = {Description_Parsed}");
		builder.Append($", Status = {Status}");
		builder.Append($", Display_Number = {Display_Number}");
		builder.Append($", Number = {Number}");
		builder.Append($", Custom_Fields = {Custom_Fields}");
		builder.Append($", Relations = {Relations}");
		builder.Append($", Box_Folder_Id = {Box_Folder_Id}");
		builder.Append($", Close_Date = {Close_Date}");
		builder.Append($", Closed_At = {Closed_At}");
		builder.Append($", Lead_Created_At = {Lead_Created_At}");
		builder.Append($", Due_Date = {Due_Date}");
		builder.Append($", Open_Date = {Open_Date}");
		builder.Append($", Not_Hire_Reason = {Not_Hire_Reason}");
		builder.Append($", Not_Hire_Note = {Not_Hire_Note}");
		builder.Append($", Originating_Timekeeper_Id = {Originating_Timekeeper_Id}");
		builder.Append($", Billing_Attorney_Id = {Billing_Attorney_Id}");
		builder.Append($", Responsible_Attorney_Id = {Responsible_Attorney_Id}");
		builder.Append($", Tags = {Tags}");
		// Returning true tells ToString that members were written, which is how it knows to add
		// the space before "}".
		return true;
	}
}
