/*
 * Holds the column and property descriptors that every entity schema shares: staff, classification
 * code, memo, six flags and the custom-field layout. Derived schemas add their own descriptors and
 * chain each value-semantics member to this one. Equality checks the base part first, hashing
 * starts from base.GetHashCode(), printing calls base.PrintMembers before adding its own pairs,
 * and the copy constructor passes original up before assigning its members. All properties are
 * required and init-only, so each instance is filled once, by an object initializer or by a
 * with-copy.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	internal record EntitySchema : DisplayRecord
	{
		/// <summary>
		/// Names EntitySchema as the equality contract. Each derived schema overrides it with its
		/// own type, so record equality can tell instances of different schema types apart.
		/// </summary>
		protected override Type EqualityContract
		{
			get
			{
				return typeof(EntitySchema);
			}
		}

		/// <summary>
		/// Required: an object initializer that omits any descriptor here fails to compile, which
		/// is why each Create method sets them all.
		/// </summary>
		public required CustomColumnSchema Staff { get; init; }

		public required CustomColumnSchema ClassificationCode { get; init; }

		public required CustomColumnSchema Memo { get; init; }

		public required CustomFieldSchema CustomFields { get; init; }

		public required CustomColumnSchema Flags_Notify { get; init; }

		public required CustomColumnSchema Flags_Trigger { get; init; }

		public required CustomColumnSchema Flags_Review { get; init; }

		public required CustomColumnSchema Flags_Billable { get; init; }

		public required CustomColumnSchema Flags_Private { get; init; }

		public required CustomColumnSchema Flags_Status { get; init; }

		/// <summary>
		/// Yields text like "EntitySchema { Staff = ..., Flags_Status = ... }". PrintMembers here
		/// always returns true, so the space before the closing brace is always added.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("EntitySchema");
			builder.Append(" { ");
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// Writes name = value pairs in declaration order, and adds ", " only if the base reported
		/// output. Each value is formatted through its own ToString, and a null value appends
		/// nothing.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("Staff");
			builder.Append(" = ");
			builder.Append((object)this.Staff);
			builder.Append(", ");
			builder.Append("ClassificationCode");
			builder.Append(" = ");
			builder.Append((object)ClassificationCode);
			builder.Append(", ");
			builder.Append("Memo");
			builder.Append(" = ");
			builder.Append((object)Memo);
			builder.Append(", ");
			builder.Append("CustomFields");
			builder.Append(" = ");
			builder.Append((object)this.CustomFields);
			builder.Append(", ");
			builder.Append("Flags_Notify");
			builder.Append(" = ");
			builder.Append((object)Flags_Notify);
			builder.Append(", ");
			builder.Append("Flags_Trigger");
			builder.Append(" = ");
			builder.Append((object)Flags_Trigger);
			builder.Append(", ");
			builder.Append("Flags_Review");
			builder.Append(" = ");
			builder.Append((object)Flags_Review);
			builder.Append(", ");
			builder.Append("Flags_Billable");
			builder.Append(" = ");
			builder.Append((object)Flags_Billable);
			builder.Append(", ");
			builder.Append("Flags_Private");
			builder.Append(" = ");
			builder.Append((object)Flags_Private);
			builder.Append(", ");
			builder.Append("Flags_Status");
			builder.Append(" = ");
			builder.Append((object)Flags_Status);
			return true;
		}

		/// <summary>
		/// Each step multiplies the running hash, seeded with the base hash, by the fixed constant
		/// and adds the next member's hash, wrapping on overflow in an unchecked context. It uses
		/// the same members as Equals, so equal records hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Staff)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(ClassificationCode)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Memo)) * -1521134295 + EqualityComparer<CustomFieldSchema>.Default.GetHashCode(CustomFields)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Notify)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Trigger)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Review)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Billable)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Private)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Flags_Status);
		}

		/// <summary>
		/// The same reference short-circuits to true. Otherwise the base comparison runs first, and
		/// the &amp;&amp; chain stops at the first member that differs.
		/// </summary>
		public virtual bool Equals(EntitySchema? other)
		{
			return (object)this == other || base.Equals((DisplayRecord?)other) && EqualityComparer<CustomColumnSchema>.Default.Equals(Staff, other.Staff) && EqualityComparer<CustomColumnSchema>.Default.Equals(ClassificationCode, other.ClassificationCode) && EqualityComparer<CustomColumnSchema>.Default.Equals(Memo, other.Memo) && EqualityComparer<CustomFieldSchema>.Default.Equals(CustomFields, other.CustomFields) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Notify, other.Flags_Notify) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Trigger, other.Flags_Trigger) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Review, other.Flags_Review) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Billable, other.Flags_Billable) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Private, other.Flags_Private) && EqualityComparer<CustomColumnSchema>.Default.Equals(Flags_Status, other.Flags_Status);
		}

		/// <summary>
		/// Copy constructor behind with-expressions. SetsRequiredMembers records that it sets every
		/// required property, each taken from original after the base part is copied.
		/// </summary>
		[SetsRequiredMembers]
		protected EntitySchema(EntitySchema original)
			: base(original)
		{
			Staff = original.Staff;
            ClassificationCode = original.ClassificationCode;
            Memo = original.Memo;
            CustomFields = original.CustomFields;
            Flags_Notify = original.Flags_Notify;
            Flags_Trigger = original.Flags_Trigger;
            Flags_Review = original.Flags_Review;
            Flags_Billable = original.Flags_Billable;
            Flags_Private = original.Flags_Private;
            Flags_Status = original.Flags_Status;
        }

		public EntitySchema()
		{
		}
    }
}
