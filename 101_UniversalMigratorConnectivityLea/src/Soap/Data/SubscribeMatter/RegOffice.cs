using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
/// Represents the registered office for trust or incorporated association matters.
/// </summary>
[XmlRoot("RegOffice")]
public record RegOffice : DisplayRecord
{
	[XmlElement("SameAsStreetAddress")]
	public string? SameAsStreetAddress { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The flag is shown through AddExpression, not plain Add, unlike the id and title on a
		// matter card.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(this.SameAsStreetAddress);
	}
}
