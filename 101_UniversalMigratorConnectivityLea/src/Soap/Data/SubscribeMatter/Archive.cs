/*
 * Maps an Archive XML element onto init-only string properties, one per child element of the same
 * name, so the values are fixed once deserialized.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
/// Represents archive information for a matter.
/// </summary>
[XmlRoot("Archive")]
public record Archive : DisplayRecord
{
	[XmlElement("IsArchived")]
	public string? IsArchived { get; init; }
#pragma warning disable CA1720, CA1002, CA2227
	[XmlElement("ArchiveNumber")]
	public string? ArchiveNumber { get; init; }
#pragma warning restore CA1720, CA1002, CA2227
	/// <summary>
	/// Kept as raw text, so XmlSerializer does no date parsing here, and any conversion is left to
	/// code that reads the record.
	/// </summary>
	[XmlElement("ArchiveDate")]
	public string? ArchiveDate { get; init; }
#pragma warning disable CA1720, CA1002, CA2227
	[XmlElement("BoxNumber")]
	public string? BoxNumber { get; init; }
#pragma warning restore CA1720, CA1002, CA2227
	[XmlElement("ArchivedBy")]
	public string? ArchivedBy { get; init; }
	[XmlElement("DateOfDestruction")]
	public string? DateOfDestruction { get; init; }
}
