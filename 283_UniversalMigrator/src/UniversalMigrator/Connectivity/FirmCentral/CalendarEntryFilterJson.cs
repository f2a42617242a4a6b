/*
 * Describes a named calendar entry filter that can be switched on or off, and builds filter
 * expressions from a prism GUID. From takes the GUID off a ContactToUserJson and defers to
 * FromPrismGuid. ToString and PrintMembers write record-style text with all three properties.
 */
using System;
using Text = System.Text;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// Calendar Entry Filters
	/// </summary>
	public record CalendarEntryFilterJson : System.DisplayRecord, System.IEquatable<CalendarEntryFilterJson>
		{
		/// <summary>
		/// Name of the Filter
		/// </summary>
		public string Name { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
		/// <summary>
		/// Filter expression e.g. prism_guid:'4182607B-7A39-4B6A-9918-7B3F73E8B4E6'
		/// </summary>
		public string Filter { get; init; }

		/// <summary>
		/// Whether or not the filter is enabled
		/// </summary>
		public bool IsEnabled { get; init; }

		/// <summary>
		/// A null Input becomes a null PrismGuid through the null-conditional instead of throwing.
		/// </summary>
		public static string From(ContactToUserJson Input)
			=> FromPrismGuid(Input?.PrismGuid);
		public static string FromPrismGuid(string PrismGuid)
			{
			// This value stays the result whenever IsNotBlank rejects the GUID, so callers always
			// get a string back, never null.
			string Result = "1=0";

			if (PrismGuid.IsNotBlank())
				{
				string Guid = PrismGuid;
				// The GUID is placed between single quotes as given, so abc yields
				// prism_guid:'abc'.
				Result = $"prism_guid:'{Guid}'";
				}
			return Result;
			}


		public override string ToString()
			{
			Text.StringBuilder Builder = new();
			Builder.Append(nameof(CalendarEntryFilterJson));
			Builder.Append(" {");
			// PrintMembers below always returns true, so a space always comes before the closing
			// brace.
			if (this.PrintMembers(Builder))
				{
				Builder.Append(' ');
				}
			Builder.Append('}');
			return Builder.ToString();
			}

		protected override bool PrintMembers(Text.StringBuilder builder)
			{
			if (base.PrintMembers(builder))
				{
				builder.Append(", ");
				}

			builder.Append($"{nameof(Name)} = ");
			builder.Append(this.Name);

			builder.Append($", {nameof(Filter)} = ");
			builder.Append(this.Filter);

			builder.Append($", {nameof(IsEnabled)} = ");
			builder.Append(this.IsEnabled.ToString());

			return true;
			}
		}
	}
