using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

// Helpers and names the agents use that no part holds; each is written from what its callers read.

internal static class AgentHelpers
{
	/// <summary>
	/// An id that is already text is its own text; a null id gives an empty one.
	/// </summary>
	public static string AsString(this string? This) => This ?? string.Empty;

	/// <summary>
	/// Copies the record's created and last-modified times and users onto the frame. A null frame
	/// or record is returned as it is.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, JsonBase? Value) where T : Packet, new()
	{
		if (This is not null && Value is not null)
		{
			This.Original.Created.At = Value.CreatedDate;
			This.Original.Created.By = PolymorphicIds.FromUser(Value.CreatedById ?? "");
			This.Original.Updated.At = Value.LastModifiedDate;
			This.Original.Updated.By = PolymorphicIds.FromUser(Value.LastModifiedById ?? "");
		}
		return This;
	}

	/// <summary>
	/// Picklist values carry no created or modified data: the frame is returned as it is.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, PicklistItemJson? Value) where T : Packet, new() => This;

	/// <summary>
	/// A packet built on its own becomes the original of a new frame, which takes the record's
	/// created and modified data.
	/// </summary>
	public static Frame<T> WithMeta<T>(this T This, JsonBase? Value) where T : Packet, new() => new Frame<T> { Original = This }.WithMeta(Value);

	/// <summary>
	/// A packet built on its own becomes the original of a new frame, kept only when valid.
	/// </summary>
	public static Frame<T> CreateIfValid<T>(this T This) where T : Packet, new() => new Frame<T> { Original = This }.CreateIfValid();

	public static string AsString(this Guid This) => This.ToString();

	/// <summary>
	/// The type of bill that only tracks revenue; such bills are not read as invoices.
	/// </summary>
	extension(ActivityEngineOption)
	{
		public static string BillType => "Revenue Tracking";
	}

	/// <summary>
	/// The kinds of activity code a time entry is tagged with.
	/// </summary>
	extension(MigrationDbContextTables)
	{
		public static string ActivityCodePacket => MigrationDbContextTables.Prefix + "ActivityCode";
		public static string ActivityTaskCodePacket => MigrationDbContextTables.Prefix + "ActivityTaskCode";
	}
}

/// <summary>
/// The activity types of a cost, upper case as they are compared, and the kind of tag a cost is
/// linked to.
/// </summary>
internal static class SeltalioConstants
{
	public const string ActivityTypeTimeEntry = "TIME ENTRY";
	public const string ActivityTypeProgressPaymen = "PROGRESS PAYMENT";
	public const string ActivityTagTypeCostCode = "CostCode";
}

/// <summary>
/// The names a contact's addresses, e-mail address and phone numbers are filed under.
/// </summary>
internal static class Strings
{
	public static string Contact_PostalAddress_BillingAddress => "Billing Address";
	public static string Contact_PostalAddress_ShippingAddress => "Shipping Address";
	public static string Contact_EmailAddress_Default => "Email";
	public static string Contact_PhoneNumber_Phone => "Phone";
	public static string Contact_PhoneNumber_Fax => "Fax";
	public static string Contact_PhoneNumber_HomePhone => "Home Phone";
	public static string Contact_PhoneNumber_MobilePhone => "Mobile Phone";
	public static string Contact_PhoneNumber_WorkPhone => "Work Phone";
	public static string Contact_PhoneNumber_OtherPhone => "Other Phone";
}

/// <summary>
/// Schema readers of matters and intakes; an intake is stored as a matter, so the custom fields of
/// both are filed under matter packets.
/// </summary>
internal class MatterSchemaReader : UniversalMigrator.Extract.SalesForceBase.Agents.SchemaReader<Connectivity.Seltalio.Json.MatterJson>
{
	protected override string GetParentType(SchemaJson Input) => MigrationDbContextTables.MatterPacket;
	protected override string GetParentId(Connectivity.Seltalio.Json.MatterJson Input) => Input.Id.Coalesce();
}

internal class IntakeSchemaReader : UniversalMigrator.Extract.SalesForceBase.Agents.SchemaReader<Connectivity.Seltalio.Json.IntakeJson>
{
	protected override string GetParentType(SchemaJson Input) => MigrationDbContextTables.MatterPacket;
	protected override string GetParentId(Connectivity.Seltalio.Json.IntakeJson Input) => Input.Id.Coalesce();
}
