/*
 * Holds a document's position in a tree as an immutable record: folder, UI and object paths, the
 * content object, its parent, and several identifier strings. Its text form follows the record
 * layout the compiler generates, with these members listed after whatever the base DisplayRecord
 * prints. An extension method copies a context so that it carries an exception as its content.
 */
using System;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal record DocumentTreeContext : DisplayRecord
	{
		public required ImmutableArray<string> FolderPath { get; init; }
		public required ImmutableArray<string> UiPath { get; init; }
		public required ImmutableArray<object> ObjectPath { get; init; }
		public required object Content { get; init; }
		public required object Parent { get; init; }
		public required string DocumentContent_Parent_Id { get; init; }
		public required string DocumentContent_Parent_Type { get; init; }
		public required string DocumentContent_Category_Id { get; init; }
		public required long? Version_DisplayOrder { get; init; }

		/// <summary>
		/// GetType().Name gives the runtime type, so a derived record prints its own name. Because
		/// PrintMembers here always returns true, a space always comes before the closing brace.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append(this.GetType().Name);
			sb.Append(" { ");
			if (PrintMembers(sb)) sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The comma is written only when the base record reports that it printed members, so
			// no leading separator appears otherwise.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append(nameof(FolderPath));
			builder.Append(" = ");
			builder.Append(this.FolderPath.ToString());
			builder.Append(", ");
			builder.Append(nameof(UiPath));
			builder.Append(" = ");
			builder.Append(this.UiPath.ToString());
			builder.Append(", ");
			builder.Append(nameof(ObjectPath));
			builder.Append(" = ");
			builder.Append(this.ObjectPath.ToString());
			builder.Append(", ");
			builder.Append(nameof(Content));
			builder.Append(" = ");
			// Append(object) writes the value's ToString text, and nothing at all for null.
			builder.Append(this.Content);
			builder.Append(", ");
			builder.Append(nameof(Parent));
			builder.Append(" = ");
			builder.Append(this.Parent);
			builder.Append(", ");
			builder.Append(nameof(DocumentContent_Parent_Id));
			builder.Append(" = ");
			builder.Append(this.DocumentContent_Parent_Id);
			builder.Append(", ");
			builder.Append(nameof(DocumentContent_Parent_Type));
			builder.Append(" = ");
			builder.Append(this.DocumentContent_Parent_Type);
			builder.Append(", ");
			builder.Append(nameof(DocumentContent_Category_Id));
			builder.Append(" = ");
			builder.Append(this.DocumentContent_Category_Id);
			builder.Append(", ");
			builder.Append(nameof(Version_DisplayOrder));
			builder.Append(" = ");
			// A null display order prints as an empty string, for example "Version_DisplayOrder =
			// " followed by nothing.
			builder.Append(this.Version_DisplayOrder.ToString());

			return true;
		}
	}

	internal static class DocumentTreeContextExtensions
	{
		/// <summary>
		/// Returns a with-expression copy whose Content is the exception, with every other member
		/// unchanged. When Error is null the result is null rather than the original context.
		/// </summary>
		public static DocumentTreeContext WithError(this DocumentTreeContext This, Exception? Error)
		{
			DocumentTreeContext result = null;
			if (Error != null)
			{
				result = This with { Content = Error };
			}
			return result;
		}
	}
}
