using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("Precedents")]
	public record Precedents
		:
		DisplayRecord
	{
		/// <summary/>
		[XmlElement("Precedent")]
		public required List<Precedent> Precedent { get; init; }

		/// <summary/>
		[XmlElement("Hyperlink")]
		public required List<Hyperlink> Hyperlink { get; init; }

		/// <summary/>
		[XmlAttribute("MatterTypeId")]
		public required string? MatterTypeId { get; init; }

		/// <summary/>
		[XmlAttribute("ProfileId")]
		public required string ProfileId { get; init; }

		/// <summary/>
		[XmlText()]
		public required string Text { get; init; }
	}
}
