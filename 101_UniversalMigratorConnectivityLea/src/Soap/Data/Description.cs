/*
 * XML-mapped record for a Description element with three text parts, First, Second and FirstLong.
 * Each part is read from a child element of the same name.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data
{
	[XmlRoot(ElementName = "Description")]
	public record Description : DisplayRecord
	{
		[XmlElement(ElementName = "First")]
		public String First { get; init; }

		[XmlElement(ElementName = "Second")]
		public String Second { get; init; }

		[XmlElement(ElementName = "FirstLong")]
		public String FirstLong { get; init; }

		/// <summary>
		/// The debugger display shows only FirstLong after the base entries, so First and Second
		/// appear only through ToString.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstLong);
		public override String ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(Description).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		/// <summary>
		/// Prints First, Second, then FirstLong, each as "Name = value". A missing element prints
		/// an empty value, because appending a null string adds nothing.
		/// </summary>
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(First));
			builder.Append(" = ");
			builder.Append(First);

			builder.Append(", ");
			builder.Append(nameof(Second));
			builder.Append(" = ");
			builder.Append(Second);

			builder.Append(", ");
			builder.Append(nameof(FirstLong));
			builder.Append(" = ");
			builder.Append(FirstLong);

			return true;
		}
	}
}
