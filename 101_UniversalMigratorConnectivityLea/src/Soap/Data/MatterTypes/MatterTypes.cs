/*
 * Maps the XML of a matter type sync message onto records for XmlSerializer. A Sync root carries a
 * Type attribute and wraps a MatterTypes element that lists repeated MatterType entries. The file
 * also declares list wrappers for State, PrecedentId and Relation elements, plus a Relation record
 * and a CustomDescription record. Every record overrides ToString and PrintMembers in the
 * compiler's record format, putting its own members after whatever the DisplayRecord base prints.
 * Values stay as the raw strings or objects read from the XML, with no parsing or validation here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes
{
	/// <summary>
	/// XmlElement on a list makes XmlSerializer read each State child directly inside States as one
	/// item, with no extra wrapper element between them.
	/// </summary>
	[XmlRoot(ElementName = "States")]
	public record States : System.DisplayRecord
	{
		[XmlElement(ElementName = "State")]
		public List<State> State { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(States));
			builder.Append(" { ");
			// PrintMembers always returns true, so the text always ends with a space and a brace,
			// for example "States { State = ... }" when the base prints nothing.
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(State));
			builder.Append(" = ");
			// Append(object) calls List's own ToString, which gives the list's type name, not its
			// items; a null list appends nothing.
			builder.Append(State);
			return true;
		}
	}

	[XmlRoot(ElementName = "Guides")]
	public record Guides : System.DisplayRecord
	{
		/// <summary>
		/// Holds the repeated PrecedentId values as plain strings in document order.
		/// </summary>
		[XmlElement(ElementName = "PrecedentId")]
		public List<string> PrecedentId { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(Guides));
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

			builder.Append(nameof(PrecedentId));
			builder.Append(" = ");
			builder.Append(this.PrecedentId);
			return true;
		}
	}

	[XmlRoot(ElementName = "Relation")]
	public record Relation : System.DisplayRecord
	{
		[XmlElement(ElementName = "ParentTableId")]
		public string ParentTableId { get; init; } = default!;

		[XmlElement(ElementName = "ChildTableId")]
		public string ChildTableId { get; init; } = default!;

		/// <summary>
		/// Order and Singleton are kept as the text that was read; nothing here converts them to a
		/// number or a boolean.
		/// </summary>
		[XmlElement(ElementName = "Order")]
		public string Order { get; init; } = default!;

		[XmlElement(ElementName = "Singleton")]
		public string Singleton { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(Relation));
			builder.Append(" { ");
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Base members come first, then ", " only if the base wrote any; a Relation with
			// parent 3, child 5, order 1 and singleton true then adds "ParentTableId = 3,
			// ChildTableId = 5, Order = 1, Singleton = true".
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(ParentTableId));
			builder.Append(" = ");
			builder.Append(ParentTableId);
			builder.Append(", ");
			builder.Append(nameof(ChildTableId));
			builder.Append(" = ");
			builder.Append(ChildTableId);
			builder.Append(", ");
			builder.Append(nameof(Order));
			builder.Append(" = ");
			builder.Append(Order);
			builder.Append(", ");
			builder.Append(nameof(Singleton));
			builder.Append(" = ");
			builder.Append(Singleton);
			return true;
		}
	}

	[XmlRoot(ElementName = "Relations")]
	public record Relations : System.DisplayRecord
	{
		[XmlElement(ElementName = "Relation")]
		public List<Relation> Relation { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(Relations));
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

			builder.Append(nameof(Relation));
			builder.Append(" = ");
			builder.Append(this.Relation);
			return true;
		}
	}

	[XmlRoot(ElementName = "CustomDescription")]
	public record CustomDescription : System.DisplayRecord
	{
		/// <summary>
		/// Typed as object, so the element is read without a fixed type, and PrintMembers writes
		/// whatever that object's ToString returns.
		/// </summary>
		[XmlElement(ElementName = "FieldId")]
		public object FieldId { get; init; } = default!;

		[XmlElement(ElementName = "TableId")]
		public object TableId { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(CustomDescription));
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

			builder.Append(nameof(FieldId));
			builder.Append(" = ");
			builder.Append(FieldId!);
			builder.Append(", ");
			builder.Append(nameof(TableId));
			builder.Append(" = ");
			builder.Append(this.TableId!);
			return true;
		}
	}

	/// <summary>
	/// Its list is filled from repeated MatterType children, in the same flat layout as States.
	/// </summary>
	[XmlRoot(ElementName = "MatterTypes")]
	public record MatterTypes : System.DisplayRecord
	{
		[XmlElement(ElementName = "MatterType")]
		public List<MatterType> MatterType { get; init; } = default!;

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(nameof(MatterTypes));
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

			builder.Append(nameof(MatterType));
			builder.Append(" = ");
			builder.Append(this.MatterType);
			return true;
		}
	}

	/// <summary>
	/// Shares the Sync root name with the matter category message, and the two types differ only by
	/// namespace; an XmlSerializer built for this type reads into this record, not the category
	/// one.
	/// </summary>
	[XmlRoot(ElementName = "Sync")]
	public record Sync : System.DisplayRecord
	{
		[XmlElement(ElementName = "MatterTypes")]
		public MatterTypes MatterTypes { get; init; } = default!;

		/// <summary>
		/// Type is read from an attribute on the Sync element itself.
		/// </summary>
		[XmlAttribute(AttributeName = "Type")]
		public string Type { get; init; } = default!;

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

			builder.Append(nameof(MatterTypes));
			builder.Append(" = ");
			// Nested records print through their own ToString, so when the bases print nothing a
			// full message reads "Sync { MatterTypes = MatterTypes { MatterType = ... }, Type =
			// ... }".
			builder.Append(this.MatterTypes);
			builder.Append(", ");
			builder.Append(nameof(Type));
			builder.Append(" = ");
			builder.Append(Type);
			return true;
		}
	}
}
