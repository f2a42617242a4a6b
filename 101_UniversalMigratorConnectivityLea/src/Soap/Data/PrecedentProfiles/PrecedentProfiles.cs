using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("PrecedentProfiles")]
	public record PrecedentProfiles
		:
		DisplayRecord
	{
		/// <summary/>
		[XmlElement("PrecedentProfile")]
		public required List<PrecedentProfile> PrecedentProfile { get; init; }
	}
}
