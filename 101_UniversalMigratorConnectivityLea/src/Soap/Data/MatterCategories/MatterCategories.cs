/*
 * Maps the XML of a matter category sync message onto records that XmlSerializer can read. A Sync
 * root holds one MatterCategories element, which holds repeated MatterCategory entries whose
 * fields are kept as raw strings. Each record overrides the record ToString and PrintMembers to
 * write its own members after whatever the DisplayRecord base prints. MatterCategory and
 * MatterCategories also extend the base debugger display. An element missing from the XML leaves
 * its property null, because default! is only a compile-time hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories
{
	/// <summary>
	/// Version is read from an XML attribute on this element, while the other five fields come from
	/// child elements.
	/// </summary>
	[XmlRoot(ElementName = "MatterCategory")]
	public record MatterCategory : System.DisplayRecord, IDeleteCode
	{
		[XmlElement(ElementName = "MatterCategoryId")]
		public string MatterCategoryId { get; init; } = default!;

		[XmlElement(ElementName = "Name")]
		public string Name { get; init; } = default!;

		[XmlElement(ElementName = "OSUnique")]
		public string OSUnique { get; init; } = default!;

		[XmlElement(ElementName = "DeleteCode")]
		public string DeleteCode { get; init; } = default!;

		[XmlElement(ElementName = "ShortName")]
		public string ShortName { get; init; } = default!;

		[XmlAttribute(AttributeName = "Version")]
		public string Version { get; init; } = default!;

		/// <summary>
		/// Extends the base debugger display with the id as identity and the name as data, so a
		/// category is shown by those two values rather than by all six fields.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(MatterCategoryId)
			.Data.Add(Name);

		/// <summary>
		/// Follows the compiler's record text format, for example "MatterCategory {
		/// MatterCategoryId = 7, Name = Family, ..., Version = 1 }" when the base prints nothing;
		/// since PrintMembers here always returns true, the space before the closing brace is
		/// always written.
		/// </summary>
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(MatterCategory));
			builder.Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The separator is added only when the base wrote members, so no leading comma appears
			// when it wrote none.
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(MatterCategoryId));
			builder.Append(" = ");
			// The ! has no runtime effect; a null value appends nothing, which leaves
			// "MatterCategoryId = " with an empty value.
			builder.Append(MatterCategoryId!);
			builder.Append(", ");
			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(Name!);
			builder.Append(", ");
			builder.Append(nameof(OSUnique));
			builder.Append(" = ");
			builder.Append(OSUnique!);
			builder.Append(", ");
			builder.Append(nameof(DeleteCode));
			builder.Append(" = ");
			builder.Append(DeleteCode!);
			builder.Append(", ");
			builder.Append(nameof(ShortName));
			builder.Append(" = ");
			builder.Append(ShortName!);
			builder.Append(", ");
			builder.Append(nameof(Version));
			builder.Append(" = ");
			builder.Append(Version);
			return true;
		}
	}

	[XmlRoot(ElementName = "MatterCategories")]
	public record MatterCategories : System.DisplayRecord
	{
		[XmlElement(ElementName = "MatterCategory")]
		public List<MatterCategory> MatterCategory { get; init; } = default!;

		/// <summary>
		/// Passes the list and its property name to AddCount instead of adding each category.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(this.MatterCategory, nameof(MatterCategory));

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(MatterCategories));
			builder.Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(MatterCategory));
			builder.Append(" = ");
			// Append(object) uses List's own ToString, so this writes the list's type name rather
			// than each category; a null list appends nothing.
			builder.Append(this.MatterCategory);
			return true;
		}
	}

	[XmlRoot(ElementName = "Sync")]
	public record Sync : System.DisplayRecord
	{
		[XmlElement(ElementName = "MatterCategories")]
		public MatterCategories MatterCategories { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(Sync));
			builder.Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(MatterCategories));
			builder.Append(" = ");
			builder.Append(this.MatterCategories);
			return true;
		}
	}
}
