/*
 * Holds a user's calendar entry filters as an optional array and renders them as record-style
 * text. ToString wraps the PrintMembers output in the type name and braces, and PrintMembers runs
 * the base record's members first, then adds UserFilters.
 */
using System.Collections.Immutable;
using Text = System.Text;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// Calendar entry filters of a User
	/// </summary>
	internal record CalendarEntryFilterResponseJson : System.DisplayRecord, System.IEquatable<CalendarEntryFilterResponseJson>
		{
		/// <summary>
		/// User filter definitions 
		/// </summary>
		public System.Nullable<System.Collections.Immutable.ImmutableArray<CalendarEntryFilterJson>> UserFilters { get; init; }

		public override string ToString()
			{
			Text.StringBuilder Builder = new();
			Builder.Append(nameof(CalendarEntryFilterResponseJson));
			Builder.Append(" {");
			if (this.PrintMembers(Builder))
				{
				Builder.Append(' ');
				}
			Builder.Append('}');
			return Builder.ToString();
			}

		override protected bool PrintMembers(Text.StringBuilder builder) 
			{ 
			if (base.PrintMembers(builder))
				{
				builder.Append(", ");
				}

			builder.Append($"{nameof(UserFilters)} = ");
			// Nullable's ToString prints nothing when the array is absent, so the text then ends
			// at UserFilters = with no value.
			builder.Append(UserFilters.ToString());

			return true; 
			}
		}
	}
