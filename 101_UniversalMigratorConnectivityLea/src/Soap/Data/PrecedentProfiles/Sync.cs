using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("Sync")]
	public record Sync
		:
		DisplayRecord
	{
		/// <summary/>
		[XmlElement("PrecedentProfiles")]
		public required PrecedentProfiles? PrecedentProfiles { get; init; }

		/// <summary/>
		[XmlElement("ProfilePrecedentLists")]
		public required ProfilePrecedentLists ProfilePrecedentLists { get; init; }

		/// <summary/>
		[XmlAttribute("Type")]
		public required string Type { get; init; }

		/// <summary/>
		[XmlText()]
		public required string Text { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Type);
	}
}
