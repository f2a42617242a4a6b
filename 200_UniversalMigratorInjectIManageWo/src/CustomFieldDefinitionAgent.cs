/*
 * Resolves a custom field definition packet to a caption that already exists in the target library
 * and never creates one. The plan is first limited to packets whose parent type is one of the
 * three included definition kinds. Each packet's kind is mapped to a definition type, and the
 * library's custom captions are narrowed to that type. The subject is then matched by label and,
 * if that fails, by caption id. If neither matches, an exception lists the ids that would have
 * been accepted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IManageWork.Agents
{
	/// <summary>
	/// Represents the <see cref="CustomFieldDefinitionAgent" />, which is an <see cref="IAgent" />
	/// injector.
	/// </summary>
	/// <seealso cref="Agent{Packet, Item, TOptions}" />
	/// <seealso cref="CustomFieldDefinitionPacket" />
	/// <seealso cref="Include_Any" />
	internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, CaptionJson, Include_Any>
	{

		/// <summary>
		/// Gets the <see cref="Include_MatterCustomFieldDefinition" />.
		/// </summary>
		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the <see cref="Include_DocumentFileCustomFieldDefinition" />.
		/// </summary>
		public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the <see cref="Include_DocumentFileVersionCustomFieldDefinition" />.
		/// </summary>
		public required Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition
		{
			get;
			init;
		}

		/// <inheritdoc />
		protected override int Maximum_Concurrent_Groups()
		{
			// Groups never run in parallel for this agent, whatever the base limit is.
			return AgentConcurrency.None;
		}

		/// <inheritdoc />
		protected override IQueryable<Frame<CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(

			IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet)
		{
			// Keeps the base filtering, then admits only packets whose parent type is matter,
			// document file or document file version.
			return base.ActionPlanBuilder_ApplyFilter(DbSet)
				.WhereParentTypeIn([Include_MatterCustomFieldDefinition , Include_DocumentFileCustomFieldDefinition , Include_DocumentFileVersionCustomFieldDefinition])
				;
		}

		/// <inheritdoc />
		protected override async Task<CaptionJson> InjectItemAsync(

			Frame<CustomFieldDefinitionPacket> Input,

			AgentContext Context)
		{
			CaptionJson? result = null;

			var Kind = Input.Final.Kind.AsText();

			var Subject = Input.Final.Subject_Computed();

			string ExpectedKind;

			// Several packet kinds share one target type. Money and Integer both resolve to
			// Number, and TextArea resolves to String.
			if(Kind.Equals(CustomFieldDefinitionPacketKind.Number, CustomFieldDefinitionPacketKind.Money, CustomFieldDefinitionPacketKind.Integer))
			{
				ExpectedKind = CustomFieldDefinitions.Number;
			}
			else if(Kind.Equals(CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketKind.TextArea))
			{
				ExpectedKind = CustomFieldDefinitions.String;
			}
			else if(Kind.Equals(CustomFieldDefinitionPacketKind.Date, CustomFieldDefinitionPacketKind.DateTime))
			{
				ExpectedKind = CustomFieldDefinitions.DateTime;
			}
			else if(Kind.Equals(CustomFieldDefinitionPacketKind.CheckBox))
			{
				ExpectedKind = CustomFieldDefinitions.Bool;
			}
			else if(Kind.Equals(MigrationDbContextTables.CustomFieldPresetPacket))
			{
				// Preset packets are recognised by comparing the kind with the preset packet table
				// name.
				ExpectedKind = CustomFieldDefinitions.Preset;
			}
			else
			{
				// Any other kind throws, and the exception carries the eight accepted values.
				throw StorageAccess.InvalidEnum(Input, Input.Final.Kind, _ => _.Final.Kind, [CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketKind.TextArea, CustomFieldDefinitionPacketKind.Number, CustomFieldDefinitionPacketKind.Money, CustomFieldDefinitionPacketKind.Date, CustomFieldDefinitionPacketKind.DateTime, CustomFieldDefinitionPacketKind.CheckBox, MigrationDbContextTables.CustomFieldPresetPacket]);
			}

			// Sorting by id, then by locale order, makes the later "first match" choice
			// predictable. A caption whose id yields no custom number gets index 0. A caption
			// whose index has no definition gets a null type. Because ExpectedKind is always
			// assigned here, such captions are dropped.
			var All = (await Context.ApiClient.Captions
				.GetQuery(Context.User.Customer_Id!, Context.Library.Id)
				.ToListAsync()
				.DefaultAwait())
				.Where(x => x.IsCustom())
				.OrderBy(x => x.Id)
				.ThenBy(x => x.Locale.GetSortOrder())
				.Select(x => new
				{
					x,
					CustomIndex = x.Id.GetCustomNumber() is int s? s: 0
				})
				.Select(s => new { s, Kind = CustomFieldDefinitions.Definitions.TryGetValue( s.CustomIndex )?.Type })
				.Where(s => s.Kind == ExpectedKind)
				.Select(s => s.s.x)
				.ToList()
				;

			var Title = All.Where(x => x.Label.AsText().Equals(Subject))
				.ToList()
				;

			// A label match wins over an id match. If the subject is one caption's label and
			// another caption's id, the labelled caption is returned.
			result ??= Title.FirstOrDefault();

			var ID = All.Where(x => x.Id.AsText().Equals(Subject))
				.ToList()
				;

			result ??= ID.FirstOrDefault();

			if(result == null)
			{
				// The valid-values message lists only captions of the expected type, not every
				// custom caption.
				var valid_values = FrameExceptions.GetValidValuesMessage(All.Select(x => x.Id));

				throw new InvalidOperationException($@"{Subject} has an invalid subject path.{Environment.NewLine}The value of ""property"" was invalid.{Environment.NewLine}Valid values: {valid_values}");
			}

			return result;
		}
	}
}
