/*
 * XML-mapped record holding the DefaultAddress text and the address entries of an Addresses
 * element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data
{
	[XmlRoot(ElementName = "Addresses")]
	public record Addresses : DisplayRecord
	{
		[XmlElement(ElementName = "DefaultAddress")]
		public String DefaultAddress { get; init; }

		/// <summary>
		/// Because XmlElement is placed on a list, each repeated Address child becomes one entry
		/// directly, in document order, with no wrapping element.
		/// </summary>
		[XmlElement(ElementName = "Address")]
		public List<Address> Address { get; init; }

		public override String ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(Addresses).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		/// <summary>
		/// When the base prints nothing, the output reads "Addresses { DefaultAddress = ...,
		/// Address = ... }".
		/// </summary>
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(DefaultAddress));
			builder.Append(" = ");
			builder.Append(DefaultAddress);

			builder.Append(", ");
			builder.Append(nameof(Address));
			builder.Append(" = ");
			builder.Append(Address);

			return true;
		}
	}
}
