using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("ProfilePrecedentLists")]
	public record ProfilePrecedentLists
		:
		DisplayRecord
	{
		/// <summary/>
		[XmlElement("Precedents")]
		public required List<Precedents> Precedents { get; init; }
	}
}
