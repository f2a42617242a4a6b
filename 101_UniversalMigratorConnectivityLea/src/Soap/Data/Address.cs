/*
 * XML-mapped address record in which every field is read from a child element of the same name and
 * held as a string, so no value is parsed or checked.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data
{
	/// <summary>
	/// Only ToString and PrintMembers are overridden here; the debugger display is the one
	/// inherited from DisplayRecord.
	/// </summary>
	[XmlRoot(ElementName = "Address")]
	public record Address : DisplayRecord
	{
		[XmlElement(ElementName = "Type")]
		public String Type { get; init; }

		[XmlElement(ElementName = "Name")]
		public String Name { get; init; }

		[XmlElement(ElementName = "Level")]
		public String Level { get; init; }

		[XmlElement(ElementName = "Number")]
		public String Number { get; init; }

		[XmlElement(ElementName = "Street")]
		public String Street { get; init; }

		[XmlElement(ElementName = "Suburb")]
		public String Suburb { get; init; }

		[XmlElement(ElementName = "State")]
		public String State { get; init; }

		[XmlElement(ElementName = "Postcode")]
		public String Postcode { get; init; }

		[XmlElement(ElementName = "Country")]
		public String Country { get; init; }

		[XmlElement(ElementName = "POBoxType")]
		public String POBoxType { get; init; }

		[XmlElement(ElementName = "Instructions")]
		public String Instructions { get; init; }

		/// <summary>
		/// Prints the fields in declaration order after any base members, for example "Address {
		/// Type = ..., Name = ..., ..., Instructions = ... }".
		/// </summary>
		public override String ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(Address).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		/// <summary>
		/// Appending a null string adds nothing, so an absent element prints with an empty value,
		/// as in "Suburb = ,".
		/// </summary>
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// A comma goes between the base members and Type only when the base reports that it
			// printed something.
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(Type));
			builder.Append(" = ");
			builder.Append(Type);

			builder.Append(", ");
			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(Name);

			builder.Append(", ");
			builder.Append(nameof(Level));
			builder.Append(" = ");
			builder.Append(Level);

			builder.Append(", ");
			builder.Append(nameof(Number));
			builder.Append(" = ");
			builder.Append(Number);

			builder.Append(", ");
			builder.Append(nameof(Street));
			builder.Append(" = ");
			builder.Append(Street);

			builder.Append(", ");
			builder.Append(nameof(Suburb));
			builder.Append(" = ");
			builder.Append(Suburb);

			builder.Append(", ");
			builder.Append(nameof(State));
			builder.Append(" = ");
			builder.Append(State);

			builder.Append(", ");
			builder.Append(nameof(Postcode));
			builder.Append(" = ");
			builder.Append(Postcode);

			builder.Append(", ");
			builder.Append(nameof(Country));
			builder.Append(" = ");
			builder.Append(Country);

			builder.Append(", ");
			builder.Append(nameof(POBoxType));
			builder.Append(" = ");
			builder.Append(POBoxType);

			builder.Append(", ");
			builder.Append(nameof(Instructions));
			builder.Append(" = ");
			// The last field has no trailing comma; ToString adds the closing space and brace.
			builder.Append(Instructions);

			return true;
		}
	}
}
