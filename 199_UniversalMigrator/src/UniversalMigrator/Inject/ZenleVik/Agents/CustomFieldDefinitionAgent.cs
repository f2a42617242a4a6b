/*
 * Creates or finds a custom field definition on the remote API for each migrated definition packet
 * whose parent is a contact, matter, time activity or expense activity. InjectItemAsync maps the
 * packet's parent record type to one or more remote parent types, and its kind to one remote field
 * type. For each parent type it lists the remote definitions and reuses one with the same trimmed
 * name and parent type. If none matches, a client birth-date date field takes a fixed id;
 * otherwise a new definition is upserted. Each resolved id is stored in the result under its
 * parent type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using HtmlAgilityPack.Extensions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents
{
	/// <summary>
	/// The agent takes definition packet frames and returns a CustomFieldDefinitionResult that
	/// holds one id per remote parent type handled.
	/// </summary>
	internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, Include_Any, CustomFieldDefinitionResult>
	{
		/// <summary>
		/// These four include settings are the only parent types ActionPlanBuilder_ApplyFilter lets
		/// through, so they must match the branches checked in InjectItemAsync.
		/// </summary>
		public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
		public required Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }
		public required Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }

		/// <summary>
		/// This map is passed to WithMeta when each request is built.
		/// </summary>
		public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

		protected override int Maximum_Concurrent_Groups()
		{
			return AgentConcurrency.None;
		}

		protected override System.Linq.IQueryable<Frame<CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet)
		{
			// This narrows the base filter so that packets with any other parent type never reach
			// InjectItemAsync, where they would hit the InvalidEnum throw.
			return base.ActionPlanBuilder_ApplyFilter(DbSet)
						.WhereParentTypeIn
						(
							[
								Include_ContactCustomFieldDefinition,
								Include_MatterCustomFieldDefinition,

								Include_TimeActivityCustomFieldDefinition,
								Include_ExpenseActivityCustomFieldDefinition,
							]
						);
		}

		/// <summary>
		/// The parent-type loop fills Output one entry at a time. Several cases throw instead: an
		/// unknown parent type, an unknown kind, an existing definition with a different field
		/// type, or a missing id after the upsert.
		/// </summary>
		protected override async Task<CustomFieldDefinitionResult> InjectItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
		{
			CustomFieldDefinitionResult Output = new();

			// The same standardized name is used in the request, in the match against existing
			// definitions and in the birth-date check.
			string Name = Input.Final.Subject_Standardized();

			CustomFieldDefinitionParentType[] parentTypes;

			// A contact packet yields two remote definitions, so its result gets two entries:
			// Client and Company.
			if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
			{
				parentTypes =
				[
					CustomFieldDefinitionParentType.Client,
					CustomFieldDefinitionParentType.Company,
				];
			}
			else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
			{
				parentTypes =
				[
					CustomFieldDefinitionParentType.Case,
				];
			}
			else if (Input.Final.Parent.Type == MigrationDbContextTables.TimeActivityPacket)
			{
				parentTypes =
				[
					CustomFieldDefinitionParentType.Time,
				];
			}
			else if (Input.Final.Parent.Type == MigrationDbContextTables.ExpenseActivityPacket)
			{
				parentTypes =
				[
					CustomFieldDefinitionParentType.Expense,
				];
			}
			else
			{
				// The exception lists the four accepted parent types.
				throw StorageAccess.InvalidEnum(Input, Input.Final.Parent.Type, x => x.Final.Parent.Type, [
					MigrationDbContextTables.ContactPacket,
					MigrationDbContextTables.MatterPacket,
					MigrationDbContextTables.TimeActivityPacket,
					MigrationDbContextTables.ExpenseActivityPacket,
				]);
			}

			// Several kinds share one remote type. For example, Integer and Number both become
			// Numeric, DateTime becomes Date, and Time and the address and contact kinds become
			// Short_Text.
			CustomFieldDefinitionFieldType fieldTypes;
			{
				if (Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBox)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Boolean;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextArea)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Long_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Integer)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Numeric;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Number)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Numeric;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Date)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Date;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Money)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Currency;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBoxList)
				{
					fieldTypes = CustomFieldDefinitionFieldType.List;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.DateTime)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Date; // Date & time
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.TextLine)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Base64Blob)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Long_Text; // Large block of text
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.HtmlArea)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Long_Text; // Large block of text
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Time)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text; // Time
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.SocialSecurityNumber)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Recipient_Line1)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Recipient_Line2)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Address_Line1)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.Address_Line2)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.City)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.State)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.ZipCode)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text;
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.EmailAddress)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text; // email address
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.PhoneNumber)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text; // phone
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.FaxNumber)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text; // phone
				}
				else if (Input.Final.Kind == CustomFieldDefinitionPacketKind.WebAddress)
				{
					fieldTypes = CustomFieldDefinitionFieldType.Short_Text; // website
				}
				else if (Input.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket)
				{
					fieldTypes = CustomFieldDefinitionFieldType.List; // List of options
				}
				else
				{
					// Any kind not listed above throws, so a new packet kind needs a branch here
					// before it can be injected.
					throw FrameExceptions.InvalidValue(Input.Final.Kind, "Non-FieldPacket was encountered, Which is incompatible with this CF-Json.");
				}
			}

			Context.Logger.Information("Injecting CustomFiedlDefinition (Parent_Type: {parentTypes}, Field_Type: {fieldTypes}): {Name}", parentTypes, fieldTypes, Name);

			// Each parent type is resolved on its own. If a later iteration throws, definitions
			// already upserted in earlier iterations stay on the remote side.
			foreach (var parentType in parentTypes)
			{
				Context.Logger.Information("Injecting CustomFiedlDefinition (Parent_Type: {parentTypes}, Field): {Name}", parentType, Name, fieldTypes);

				var Request = new CustomFieldDefinitionCommand
				{
					Name = Name,
					Parent_Type = parentType,
					Field_Type = fieldTypes,
				}.WithMeta(Context.Logger, Input.Final, Users);

				object? ExistingId = null;
				CustomFieldDefinitionJson? Existing = null;
				if (ExistingId is null)
				{
					// The full definition list is fetched once per parent type, so a contact
					// packet causes two list calls.
					var CustomFieldDefinitions = await Concurrent_Http_Requests.InvokeAsync(() => ((Endpoint<long, CustomFieldDefinitionJson>)ApiClient.CustomFieldDefinition).ListAsync().ToListAsync()).DefaultAwait();

					// A match needs the exact trimmed name and the same parent type, and the first
					// match is used.
					Existing = CustomFieldDefinitions.Where(x => x.Name.TrimSafe().AsText().Equals(Request.Name.Value) &&
						x.Parent_Type == Request.Parent_Type.Value).FirstOrDefault();

					// A same-named definition with a different field type stops the item rather
					// than creating a second definition beside it.
					if (Existing is not null &&
						Existing.Field_Type != Request.Field_Type.Value)
					{
						throw new InvalidDataException($"Existing CF ({Existing!.Field_Type}) and Input CF ({Request.Field_Type.Value}) are incompatible.");
					}

					ExistingId = Existing?.Id;

					if (Existing is not null)
					{
						Context.Logger.Information("Discovered Existing CustomFieldDefinition {Id}.", Existing.Id);
					}
				}

				// Only new list fields get the options from TemporaryList(0, 2). A reused list
				// definition keeps its remote options unchanged.
				if (fieldTypes == CustomFieldDefinitionFieldType.List &&
					ExistingId is null)
				{
					var options = CustomFieldPresetPacketNames.TemporaryList(0, 2);

					Request = Request with
					{
						List_Options = options.Select(x => new CustomFieldDefinitionPicklistOptionCommand
						{
							Option_Value = x
						}).ToImmutableList()
					};
				}

				if (ExistingId is null)
				{
					// For a contact packet whose standardized name is Birth_Date with kind Date,
					// the Client entry gets the fixed string id "birth_date" and no API call. The
					// Company entry still goes through the lookup or the upsert.
					var name_Standardized_Name = CustomFieldDefinitionPacketNames.StandardizedName(Name);
					if (name_Standardized_Name == CustomFieldDefinitionPacketNames.Birth_Date &&
						parentType == CustomFieldDefinitionParentType.Client &&
						fieldTypes == CustomFieldDefinitionFieldType.Date)
					{
						ExistingId = "birth_date".ToLowerInvariant();
					}

					if (ExistingId is not null)
					{
						Context.Logger.Information("Discovered " + name_Standardized_Name + " CustomFieldDefinition {Id}.", ExistingId);
					}
				}

				if (ExistingId is null)
				{
					Context.Logger.Information("Did not find existing CustomFieldDefinition, Creating new");

					// The upsert uses the packet's result id. A null response leaves ExistingId
					// null and leads to the ProtocolViolationException below.
					Existing = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.CustomFieldDefinition.UpsertAsync(Input.Result.Id, Request)).DefaultAwait();

					ExistingId = Existing?.Id;
				}

				if (ExistingId is null)
				{
					throw new ProtocolViolationException("Received null from POST or PUT, Did not find existing by GETs by name and type");
				}
				else
				{
					// Add
					Output = Output.SetItem(parentType, ExistingId);
				}
			}

			// The result has one entry per parent type; for example, a matter packet gives just a
			// Case entry.
			return Output;
		}
	}
}
