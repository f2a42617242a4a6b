using UniversalMigrator.Contracts.Mapping;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>Account list item.</summary>
public record class AccountListJson : JsonBase
{
	/// <summary>Custom field values.</summary>
	[JsonMemberName("Custom_field_values")]
	public ImmutableList<CustomFieldValueJson> CustomFieldValues
	{
		// Defaults to an empty list, so a record built without this member reads as having no
		// custom field values instead of null.
		get;
		init;
	} = [];
	
	/// <summary>Currency symbol.</summary>
	[JsonMemberName("Currency_symbol")]
	public string CurrencySymbol
	{
		get;
		init;
	} = "";
	
	/// <summary>The account's name and number.</summary>
	[JsonMemberName("Name_and_number")]
	public string NameAndNumber
	{
		get;
		init;
	} = "";
	
	/// <summary>String of tag names; used for sorting functionality.</summary>
	[JsonMemberName("Tags_delimited")]
	public string TagsDelimited
	{
		get;
		init;
	} = "";
	
	/// <summary>Invoices due.</summary>
	[JsonMemberName("Invoices_due")]
	public double InvoicesDue
	{
		// This amount is a double, while Paid, TrustBalance, Balance and Billable are decimal, so
		// sums that mix it with them need an explicit conversion.
		get;
		init;
	}
	
	/// <summary>Indicates whether this account item is selected.</summary>
	[JsonMemberName("IsAccountSelected")]
	public bool IsAccountSelected
	{
		get;
		init;
	}
	
	/// <summary>The account's name.</summary>
	[JsonMemberName("Name")]
	public string Name
	{
		get;
		init;
	} = "";
	
	/// <summary>Currency code.</summary>
	[JsonMemberName("Currency_code")]
	public string CurrencyCode
	{
		get;
		init;
	} = "";
	
	/// <summary>The account's number, if any.</summary>
	[JsonMemberName("Number")]
	public required long? Number
	{
		// Required but nullable: an initializer must set it, and null is allowed and marks an
		// account with no number.
		get;
		init;
	}
	
	/// <summary>List of references to users assigned with the account.</summary>
	[JsonMemberName("Assigned_to")]
	public ImmutableList<UserReferenceJson> AssignedTo
	{
		get;
		init;
	} = [];
	
	/// <summary>List of GUID strings corresponding to the users assigned with the account.</summary>
	[JsonMemberName("Assigned_to_guids")]
	public ImmutableList<string> AssignedToGuids
	{
		// Kept apart from AssignedTo, so nothing here keeps the two lists the same length or in
		// the same order.
		get;
		init;
	} = [];
	
	/// <summary>Primary contact.</summary>
	[JsonMemberName("Primary_contact")]
	public required PrimaryContactJson PrimaryContact
	{
		// Required, so a record cannot be built without it; this member has no empty default as
		// the lists and strings have.
		get;
		init;
	}
	
	/// <summary>List of tag references.</summary>
	[JsonMemberName("Tags")]
	public ImmutableList<TagJson> Tags
	{
		get;
		init;
	} = [];
	
	/// <summary>List of tag names.</summary>
	[JsonMemberName("Tag_names")]
	public ImmutableList<string> TagNames
	{
		get;
		init;
	} = [];
	
	/// <summary>The date when the account was created.</summary>
	[JsonMemberName("Created_date")]
	public required DateTimeOffset CreatedDate
	{
		// Required with no default, so a missing value cannot silently become the default
		// DateTimeOffset.
		get;
		init;
	}
	
	/// <summary>The date of the account's last modification.</summary>
	[JsonMemberName("Last_modified_date")]
	public required DateTimeOffset LastModifiedDate
	{
		get;
		init;
	}
	
	/// <summary>Account's paid amount.</summary>
	[JsonMemberName("Paid")]
	public required decimal Paid
	{
		get;
		init;
	}
	
	/// <summary>Account's trust amount.</summary>
	[JsonMemberName("Trust_balance")]
	public required decimal TrustBalance
	{
		get;
		init;
	}
	
	/// <summary>Account's balance amount.</summary>
	[JsonMemberName("Balance")]
	public required decimal Balance
	{
		get;
		init;
	}
	
	/// <summary>Account's billable amount.</summary>
	[JsonMemberName("Billable")]
	public required decimal Billable
	{
		get;
		init;
	}
	
	/// <summary>Indicates whether Uniform Task-Based Management System is enabled.</summary>
	[JsonMemberName("Utbms_is_enabled")]
	public required bool UtbmsIsEnabled
	{
		get;
		init;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.NameAndNumber);
}
