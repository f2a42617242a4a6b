using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("Hyperlink")]
	public record Hyperlink
		:
		PrecedentBase
	{
	}

	/// <summary/>
	[XmlRoot("Precedent")]
	public record Precedent
		:
		PrecedentBase
	{
	}
}
