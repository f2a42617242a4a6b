/*
 * Records that describe the JSON shape of a matter, split into its links and its attributes. The
 * links hold references by id to related records, some as lists and some as single references. The
 * attributes hold the case's status, title, blurb and custom field values, and add the title and
 * status to the debugger display. A sub-status record is defined only through its generic base.
 */
using System.Collections.Immutable;
using System.Numerics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record MatterJsonLinks : JsonLinks
{
	/// <summary>
	/// The new modifier hides the inherited member of the same name, so this list of id references
	/// is what a matter exposes.
	/// </summary>
	public new required DataJsonList<IdReferenceJson> Addresses
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Assigned_Staff
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Documents
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Emails
	{
		get;

		init;
	}

	/// <summary>
	/// This also hides an inherited member, as with Addresses.
	/// </summary>
	public new required DataJsonList<IdReferenceJson> Events
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> File_Requests
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Invoices
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Notes
	{
		get;

		init;
	}

	public required DataJsonList<IdReferenceJson> Phone_Numbers
	{
		get;

		init;
	}

	/// <summary>
	/// This and the links that follow wrap a single id reference, not a list.
	/// </summary>
	public required DataJson<IdReferenceJson> Source
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Campaign
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Stage
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Company
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Practice_Area
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Contact
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Lead_Attorney
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Originating_Attorney
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Owned_By
	{
		get;

		init;
	}

	public required DataJson<IdReferenceJson> Created_By
	{
		get;

		init;
	}
}

public record MatterJsonAttributes : JsonAttributes
{
	public required MatterJsonStatus Status
	{
		get;

		init;
	}

	/// <summary>
	/// Because it is required, every initializer must set it, but it may be set to null.
	/// </summary>
	public required string? Sub_Status
	{
		get;

		init;
	}

	public required string Case_Title
	{
		get;

		init;
	}

	public required string? Case_Blurb
	{
		get;

		init;
	}

	public required ImmutableDictionary<string, CustomFieldValueJson> Custom_Field_Values
	{
		get;

		init;
	}

	/// <summary>
	/// Keeps the base display and adds Case_Title to its data part and Status to its status part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder builder)
	{
		return base.GetDebuggerDisplayBuilder(builder)
			.Data.Add(Case_Title)
			.Status.Add(Status);
	}
}

/// <summary>
/// Its whole shape comes from the generic arguments given to JsonBase.
/// </summary>
public record MatterSubStatusJson : JsonBase<MatterSubStatusJsonAttributes, MatterSubStatusJsonLinks>
{
}
