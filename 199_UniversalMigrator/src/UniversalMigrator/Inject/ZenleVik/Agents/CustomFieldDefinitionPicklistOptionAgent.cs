/*
 * For each custom field preset, makes sure that every custom field definition already created for
 * it (contact person, contact company, matter, time activity and expense activity) has a picklist
 * option whose text matches the preset's computed subject. A missing option is inserted through
 * the API, and the option text that was found or created is recorded per parent type in the
 * result. After that, options whose text is in a set of preset names are deleted while more than
 * two options remain in the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class CustomFieldDefinitionPicklistOptionAgent: Agent<CustomFieldPresetPacket, Include_Any, object>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	public required Include_TimeActivityCustomFieldPreset Include_TimeActivityCustomFieldPreset { protected get; init; }

	public required Include_ExpenseActivityCustomFieldPreset Include_ExpenseActivityCustomFieldPreset { protected get; init; }

	public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }

	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

	protected override async Task<object> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
	{
		var Name = Input.Final.Subject_Computed();
		var StorageAccess = this.StorageAccess;
		// Looks up the definition results by the preset's definition id. Each parent-type slot
		// below is read with null-conditionals.
		var CFDAs = StorageAccess.GetOrThrow(Input, CustomFieldDefinitions, x => x.Final.CustomFieldDefinition.Id);
		// Hacky but works
		var Items = (new[]
			{
				(
					ParentType: CustomFieldDefinitionParentType.Client,
					CFDIA: CFDAs?.Contact_Person?.CustomFieldId
				),
				(
					ParentType: CustomFieldDefinitionParentType.Company,
					CFDIA: CFDAs?.Contact_Company?.CustomFieldId
				),
				(
					ParentType: CustomFieldDefinitionParentType.Case,
					CFDIA: CFDAs?.Matter?.CustomFieldId
				),
				(
					ParentType: CustomFieldDefinitionParentType.Time,
					CFDIA: CFDAs?.TimeActivity?.CustomFieldId
				),
				(
					ParentType: CustomFieldDefinitionParentType.Expense,
					CFDIA: CFDAs?.ExpenseActivity?.CustomFieldId
				)
			})
			.Where(x => x.CFDIA.HasValue)
			.ToArray();
		var Return = new CustomFieldDefinitionPicklistOptionResult();
		// Items keeps only the parent types whose definition has an id. For example, if only the
		// matter and time-activity fields exist, the loop runs twice.
		foreach (var (ParentType, CFDIA) in Items)
		{
			Context.Logger.Information("Parent Type {@ParentType}", ParentType);
			if (CFDIA is long ParentId)
			{
				Context.Logger.Information("Querying {@Path}");
				var CFDJ = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.CustomFieldDefinition.SelectAsync(ParentId)).DefaultAwait();

				var EP = ApiClient.CustomFieldPicklistItem(ParentId);

				// An existing option counts as a match only when its text Equals the preset name
				// exactly.
				var Response = (CFDJ?.List_Options)
				 	.EmptyIfNull()
				 	.Where(x => x.Option.AsText().Equals(Name))
				 	.FirstOrDefault();
				if (Response is null)
				{
					Context.Logger.Information("Creating {@CreatePath}");
					var Request = new CustomFieldDefinitionCommand
					{
						List_Options = ImmutableList.Create(
							new CustomFieldDefinitionPicklistOptionCommand
							{
								Option_Value = Name
							}
						)
					}.WithMeta(Context.Logger, Input.Final, Users);
					Response = await Concurrent_Http_Requests.InvokeAsync(() => EP.InsertAsync(Request)).DefaultAwait();
					// Reloads the definition so that the cleanup list below also contains the
					// option just inserted.
					CFDJ = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.CustomFieldDefinition.SelectAsync(ParentId)).DefaultAwait();
				}
				else
				{
					Context.Logger.Information("Option already exists");
				}

				// When the option text is missing or blank, this parent type is left out of the
				// result.
				if (Response?.Option is string _ParentTypeValue && _ParentTypeValue.IsNotBlank())
				{
					Return[ParentType] = _ParentTypeValue;
				}

				// Any option whose text is in this set is a candidate for deletion.
				var BadItems = CustomFieldPresetPacketNames.TemporaryHashSet(0, 2);
				var Options = (CFDJ?.List_Options)
				 	.EmptyIfNull()
				 	.ToList();
				// Stops once two or fewer options remain or no candidate is left. For example,
				// with four options and one candidate, one option is deleted, three remain, the
				// next search finds nothing, and the loop breaks.
				while (Options.Count > 2)
				{
					var OptionToDelete = Options
						.Where(x => x.Option.IsNotBlank() && BadItems.Contains(x.Option))
						.FirstOrDefault();
					if (OptionToDelete is null)
					{
						break;
					}

					var KeyToDelete = OptionToDelete.Key;
					// An option without a key cannot be deleted, so it is only dropped from the
					// local list. That still lowers the count the loop checks.
					if (KeyToDelete is null)
					{
						Options.Remove(OptionToDelete);
						continue;
					}

					Context.Logger.Information("Deleting {@DeletePath} {@OptionToDelete}", KeyToDelete, OptionToDelete.Option);
					Options.Remove(OptionToDelete);

					// A failed delete is logged and not rethrown. The option has already been
					// removed locally, so it is not tried again.
					try
					{
						await Concurrent_Http_Requests.InvokeAsync(() => EP.DeleteAsync(KeyToDelete)).DefaultAwait(ConfigureAwaitOptions.None);
					}
					catch (Exception E)
					{
						Context.Logger.Error(E);
					}
				}
			}
		}

		return Return;
	}
}
