using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Resources;
using UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// Holds the build stamp as constants, with properties that parse them once per process.
/// </summary>
internal static class InternalAssemblyInfo
{
	// Additional explicit fields not mapped to a property
	public const string AssemblyBuildDateString = $"11/20/2026 16:10:07 -06:00";
	/// <summary>
	/// Must stay a valid System.Version string; otherwise the initializer below throws the first
	/// time this class is used.
	/// </summary>
	public const string AssemblyVersionString = $"26.11.20.1610";

	// Properties that convert the fields into comparable
	// values.
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
	public static System.Version AssemblyVersion { get; } = new System.Version(AssemblyVersionString);
}

namespace UniversalMigrator.Extract.Needles
{
	/// <summary>
	/// A base agent that extracts items from the Needles dataset.
	/// </summary>
	internal abstract partial class Agent<
			TData,
			TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<
					TData,
					TOptions,
					UniversalMigrator.Agents.NoAgentArgs>
			where TOptions : class
	{
		/// <summary>
		/// Gets the instance of <see cref="UniversalMigrator.Extract.Needles.LegacyDatabase"/>,
		/// which contains information about the Needles dataset.
		/// </summary>
		public required UniversalMigrator.Extract.Needles.LegacyDatabase LegacyDb
		{
			// Set only through the required initializer; only derived agents can read it.
			protected get;
			init;
		}

		/// <summary>
		/// Gets the target time zone for the universal dataset.
		/// </summary>
		public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone
		{
			protected get;
			init;
		}

		/// <summary>
		/// Static members of a generic class are stored per constructed type, so each
		/// Agent&lt;TData, TOptions&gt; fetches this string on its own.
		/// </summary>
		protected static string CustomField_Expert { get; } = StringTable.GetString8();

		protected static string CustomField_Specialty { get; } = StringTable.GetString9();

		protected static string CustomField_Code { get; } = StringTable.GetString10();

		protected override int? Maximum_Concurrent_Items() => UniversalMigrator.Agents.AgentConcurrency.WebRequests;

		/// <summary>
		/// Rows come straight from the legacy database by row type, with the caller's token passed
		/// through.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

		/// <summary>
		/// Returns the packet identifier for the matter custom field with the specified
		/// identifier.
		/// </summary>
		/// <param name="Field">
		/// The custom field identifier.
		/// </param>
		/// <returns>
		/// The identifier for the matter custom field with the specified identifier.
		/// </returns>
		protected static string GetMatterCustomFieldDefinitionId(string Field) => UniversalMigrator.Storage.Frame.PrefixId(UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket, Field?.ToUpperInvariant(), $"x");

		/// <summary>
		/// Returns the packet identifier for the matter custom field with the specified
		/// identifier.
		/// </summary>
		/// <param name="Id">
		/// The custom field identifier, as defined in Needles.
		/// </param>
		/// <returns>
		/// The identifier for the matter custom field with the specified identifier.
		/// </returns>
		protected static string GetMatterCustomFieldDefinitionId((long, long)? Id)
		{
			// A null Id gives an empty string, never null.
			var result = $"";

			if (Id.HasValue)
			{
				var input = (Id ?? default);
				// The fixed first part keeps these ids from matching GetComboId ids built from the
				// same pair. For example, (7, 3) yields AggregateId("LegacyDatabase", "7", "3").
				result = UniversalMigrator.Storage.Frame.AggregateId($"{nameof(LegacyDatabase)}", $"{input.Item1}", $"{input.Item2}");
			}

			return result;
		}

		/// <summary>
		/// Returns a packet kind
		/// for the specified Needles custom field definition kind value.
		/// </summary>
		/// <param name="Input">
		/// The Needles custom field definition kind value.
		/// </param>
		/// <param name="MaxLength">
		/// The maximum length of the input value, if specified.
		/// </param>
		protected static string GetCustomFieldDefinitionPacketKind(UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind Input, long? MaxLength)
		{
			// Picklist and ValueCode share the preset packet, User maps to the user packet, and
			// State and Contact are stored as text lines. Any other kind falls through to Unknown.
			var result = Input switch
			{
				// NOTE: Needles definition kinds of Boolean and Checkbox are equivalent.
				//
				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Boolean => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.CheckBox,
				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Checkbox => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.CheckBox,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Date => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.Date,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Money => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.Money,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Number => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.Number,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Picklist => UniversalMigrator.Storage.MigrationDbContextTables.CustomFieldPresetPacket,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.State => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Text => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Time => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.Time,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.ValueCode => UniversalMigrator.Storage.MigrationDbContextTables.CustomFieldPresetPacket,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.User => UniversalMigrator.Storage.MigrationDbContextTables.UserPacket,

				UniversalMigrator.Extract.Needles.Legacy.CustomFieldDefinitionKind.Contact => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine,

				_ => UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.Unknown,
			};

			// Only text-line results widen. A null MaxLength compares false and keeps TextLine. A
			// length equal to TextLine_MaxLength also stays TextLine; only greater lengths become
			// TextArea.
			if (result == UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine
				&& MaxLength > UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine_MaxLength)
				result = UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextArea;

			return result;
		}

		/// <summary>
		/// Returns a new identifier
		/// for the office with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetOfficeId(string Id) => UniversalMigrator.Storage.Frame.PrefixId(UniversalMigrator.Storage.MigrationDbContextTables.OfficePacket, Id);

		/// <summary>
		/// Returns a new identifier
		/// for the matter group with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetMatterGroupId((long, long) Id)
		{
			// The non-null tuple parts convert to long? and use the same key rules as the overload
			// below.
			var (categoryId, categoryLocationId) = Id;
			return GetMatterGroupId(categoryId, categoryLocationId);
		}

		/// <summary>
		/// Returns a new identifier
		/// for the matter group with the specified identifiers.
		/// </summary>
		/// <param name="CategoryId">
		/// The category identifier.
		/// </param>
		/// <param name="CategoryLocationId">
		/// The category location identifier.
		/// </param>
		protected static string GetMatterGroupId(long? CategoryId, long? CategoryLocationId)
		{
			// A null id interpolates as an empty string, so a key is still built. The category key
			// is then prefixed with the matter group table name.
			var categoryKey = UniversalMigrator.Storage.Frame.PrefixId($"{CategoryId}", CategoryLocationId);
			return UniversalMigrator.Storage.Frame.PrefixId(UniversalMigrator.Storage.MigrationDbContextTables.MatterGroupPacket, categoryKey);
		}

		/// <summary>
		/// Returns a new identifier
		/// for the practice area with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetPracticeAreaId(string Id) => Id ?? $"";

		/// <summary>
		/// Returns a new identifier
		/// for the contact with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetContactId((long, long)? Id) => GetComboId(Id);

		/// <summary>
		/// Returns a new identifier
		/// for the calendar entry with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier, where the first part is the matter identifier and the
		/// second part is the calendar entry identifier.
		/// </param>
		protected static string GetCalendarEntryId((long, long)? Id) => GetComboId(Id);

		/// <summary>
		/// Returns a new identifier
		/// for the document file with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetDocumentFileId((long, long)? Id) => GetComboId(Id);

		/// <summary>
		/// Returns a new identifier
		/// for the matter with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetMatterId(long? Id) => $"{Id}";

		/// <summary>
		/// Returns an empty string unless Id has a value. For example, (12, 5) yields
		/// AggregateId("12", "5"). Contacts, calendar entries, document files and task entries all
		/// use this form, so the same pair gives the same id across those types.
		/// </summary>
		private static string GetComboId((long, long)? Id)
		{
			var result = $"";

			if (Id?.Item1 is long first)
			{
				if (Id?.Item2 is long second)
					result = UniversalMigrator.Storage.Frame.AggregateId(
						$"{first}",
						$"{second}");
			}

			return result;
		}

		/// <summary>
		/// Same rules as above with a leading part. Matter notes pass "x", so their ids differ from
		/// unprefixed ids built from the same pair.
		/// </summary>
		private static string GetComboId(string Prefix, (long, long)? Id)
		{
			var result = $"";

			if (Id?.Item1 is long first)
			{
				if (Id?.Item2 is long second)
					result = UniversalMigrator.Storage.Frame.AggregateId(
						$"{Prefix}",
						$"{first}",
						$"{second}");
			}

			return result;
		}

		/// <summary>
		/// Returns a new identifier
		/// for the document category with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetDocumentCategoryId(string Id) => Id ?? $"";

		/// <summary>
		/// Returns a new identifier
		/// for the matter note with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetMatterNoteId((long, long)? Id) => GetComboId($"x", Id);

		/// <summary>
		/// Returns a new identifier
		/// for the task entry with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetTaskEntryId((long, long)? Id) => GetComboId(Id);

		/// <summary>
		/// Returns a new identifier
		/// for the user with the specified identifier.
		/// </summary>
		/// <param name="Id">
		/// The identifier.
		/// </param>
		protected static string GetUserId(string Id) => Id ?? $"";

		/// <summary>
		/// Returns an empty string unless both ParentType and Name pass IsNotBlank.
		/// </summary>
		protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name)
		{
			var result = $"";

			if (ParentType.IsNotBlank() && Name.IsNotBlank())
				result = UniversalMigrator.Storage.Frame.AggregateId(ParentType, Name);

			return result;
		}
	}
}
