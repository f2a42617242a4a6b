using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles
{
	/// <summary/>
	[XmlRoot("PrecedentProfile")]
	public record PrecedentProfile
		:
		DisplayRecord,
		IDeleteCode
	{
		/// <summary/>
		[XmlElement("MatterTypes")]
		public required MatterTypes MatterTypes { get; init; }

		/// <summary/>
		[XmlAttribute("Version")]
		public required long Version { get; init; }

		/// <summary/>
		[XmlText()]
		public required string Text { get; init; }

		/// <summary/>
		[XmlElement("PrecedentProfileId")]
		public required string PrecedentProfileId { get; init; }

		/// <summary/>
		[XmlElement("Name")]
		public required string Name { get; init; }

		/// <summary/>
		[XmlElement("State")]
		public required string State { get; init; }

		/// <summary/>
		[XmlElement("AuthorId")]
		public required long AuthorId { get; init; }

		/// <summary/>
		[XmlElement("DeleteCode")]
		public required string? DeleteCode { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(State).Data.Add(Name);
	}
}
