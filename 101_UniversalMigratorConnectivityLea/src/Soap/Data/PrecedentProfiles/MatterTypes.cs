using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("MatterTypes")]
	public record MatterTypes
		:
		DisplayRecord
	{
		/// <summary/>
		[XmlElement("MatterTypeId")]
		public required List<string> MatterTypeId { get; init; }
	}
}
