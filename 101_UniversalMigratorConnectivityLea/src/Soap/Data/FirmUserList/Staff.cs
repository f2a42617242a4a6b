namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

using global::System.Xml.Serialization;

/// <summary>Container object</summary>
[XmlRoot(ElementName = "Staff")]
public record Staff : DisplayRecord, IDeleteCode
{
	/// <summary>Contruct debugger display for the current object</summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(UserId)
		.Data.Add([FirstName, MiddleName, LastName])
		.Postfix.Add(Email);

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Title")]
	public required string Title { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Qualification")]
	public required string Qualification { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Mobile")]
	public required string Mobile { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Phone")]
	public required string Phone { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Fax")]
	public required string Fax { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Email")]
	public required string Email { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "PractisingCertificate")]
	public required object? PractisingCertificate { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "ImmigrationLicense")]
	public required object? ImmigrationLicense { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate1")]
	public required string Rate1 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate2")]
	public required string Rate2 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate3")]
	public required string Rate3 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate4")]
	public required string Rate4 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate5")]
	public required string Rate5 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Rate6")]
	public required string Rate6 { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "DeleteCode")]
	public required string DeleteCode { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Preferences")]
	public required Preferences Preferences { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "StaffId")]
	public required string StaffId { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "BranchId")]
	public required string BranchId { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "FirstName")]
	public required string FirstName { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "LastName")]
	public required string LastName { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "MiddleName")]
	public required string MiddleName { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "UserId")]
	public required string UserId { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Initials")]
	public required string Initials { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "Security_Disallow")]
	public required SecurityDisallow SecurityDisallow { get; init; }

	/// <summary>Container object</summary>
	[XmlElement(ElementName = "AutoTime")]
	public required string AutoTime { get; init; }
}
