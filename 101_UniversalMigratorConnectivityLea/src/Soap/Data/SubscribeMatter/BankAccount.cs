using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
/// Represents bank account details for a matter.
/// </summary>
[XmlRoot("BankAccount")]
public record BankAccount : DisplayRecord
{
	/// <summary>
	/// Typed as object so whatever XmlSerializer yields for the element is kept without conversion
	/// to a specific type.
	/// </summary>
	[XmlElement("BSB")]
	public object? BSB { get; init; }
	[XmlElement("AccountName")]
	public object? AccountName { get; init; }
	[XmlElement("AccountNumber")]
	public object? AccountNumber { get; init; }
}
