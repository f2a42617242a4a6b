/*
 * XML-mapped record for an ACL element. Its single value is read from the Enabled attribute, not
 * from a child element, and is kept as raw text.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data
{
	[XmlRoot(ElementName = "ACL")]
	public record ACL : DisplayRecord
	{
		[XmlAttribute(AttributeName = "Enabled")]
		public String Enabled { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Enabled, x => x);
		/// <summary>
		/// Produces, for example, "ACL { Enabled = true }" when the base prints no members;
		/// PrintMembers returns true, so a space is added before the brace.
		/// </summary>
		public override String ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(ACL).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(Enabled));
			builder.Append(" = ");
			builder.Append(Enabled);

			return true;
		}
	}
}
