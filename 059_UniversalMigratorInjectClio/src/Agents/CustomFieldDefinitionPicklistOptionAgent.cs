/*
 * Makes sure a picklist option named after a custom field preset exists on its parent custom field
 * definition in Clio, and returns that option's id. The parent's remote id comes from the stored
 * CustomFieldDefinitions results, so the parent definitions must be injected first. The field is
 * read from the web, and an add request is sent only if no option with the same text exists.
 * Options named in a temporary set from CustomFieldPresetPacketNames are then deleted, one request
 * each.
 */
using CYNOVIA.Clio.Entities.Json;
using static CYNOVIA.Clio.Http.Configuration;
using CYNOVIA.Clio.Http.Data;
using System.Data;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
  /// <summary>
  /// Injects a specific option into the list of options on the custom field.
  /// </summary>
  internal class CustomFieldDefinitionPicklistOptionAgent : Agent<CustomFieldPresetPacket, IdReferenceJson<long>, Include_Any>
  {
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }

    protected override int Maximum_Concurrent_Groups()
    {
      return AgentConcurrency.None;
    }

    /// <summary>
    /// Returns the first option whose text equals Subject exactly, or null when the field is null
    /// or no option matches.
    /// </summary>
    private CustomFieldDefinitionPicklistOptionJson? FindMatch(CustomFieldDefinitionJson? CustomField, string Subject)
    {
      return CustomField?.Picklist_Options.EmptyIfNull()
        .Where(x => x.Option.AsText().Equals(Subject)).FirstOrDefault();
    }

    protected override async Task<IdReferenceJson<long>?> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
      var client = ApiClients.DefaultClient ?? throw new NoValidApiClientException();

      // Only items without a result id are processed; an item that already has one takes the else
      // branch and yields null.
      if (Input.Result.Id.IsBlank())
      {
        var Parent_Result = StorageAccess.GetOrThrow(Input, CustomFieldDefinitions,
          x => x.Final.CustomFieldDefinition.Id);

        var Parent_Record_Id
          = Parent_Result?.Custom_Field_Id
            ?? throw new InvalidOperationException("Outer custom field has not been injected yet.");

        var Custom_Field
          = await client.CustomFieldDefinitions.GetItem.FromWeb.WithId(Parent_Record_Id).InvokeAsync().DefaultAwait();
        // The subject is cut to the option name's maximum length before matching, so the lookup
        // uses the same text that a new option is created with.
        var Subject = Input.Final.Subject_Computed().Ellipsize(CustomFieldDefinitionPicklistOptions.Name.MaxLength);
        
        var Picklist_Option = FindMatch(Custom_Field, Subject);

        if (Picklist_Option.Exists() is false)
        {
          var Updated_Field = await client.CustomFieldDefinitions.UpdateItem.WithId(Parent_Record_Id,
            new CustomFieldDefinitionRequest()
            {
              Picklist_Options = new List<CustomFieldDefinitionPicklistOptionRequest>()
              {
                new AddCustomFieldDefinitionPicklistOptionRequest()
                {
                  Option = Subject
                },
              }
            }).InvokeAsync().DefaultAwait();

          // The new option's id is read back from the update response. If that response is null,
          // Picklist_Option stays null and the fetched field is kept for the cleanup.
          Picklist_Option = FindMatch(Updated_Field, Subject);
          Custom_Field = Updated_Field ?? Custom_Field;
        }
        {
          // Cleanup runs whether or not an option was added. It ends when the field has two or
          // fewer options (including entries already marked deleted), when no undeleted option
          // named in the set remains, or when a response is null.
          var NamesToDelete = CustomFieldPresetPacketNames.TemporaryHashSet(0L, 2L);

          while (Custom_Field is not null)
          {
            if ((Custom_Field.Picklist_Options?.Length ?? 0) <= 2) break;

            var Unwanted = Custom_Field.Picklist_Options?
              .Where(x => NamesToDelete.Contains(x.Option))
              .Where(x => x.Deleted_At.Exists() is false)
              .FirstOrDefault();

            if (Unwanted is null) break;

            Custom_Field = await client.CustomFieldDefinitions.UpdateItem.WithId(Parent_Record_Id,
              new CustomFieldDefinitionRequest()
              {
                Picklist_Options = new List<CustomFieldDefinitionPicklistOptionRequest>()
                {
                  new DeleteCustomFieldDefinitionPicklistOptionRequest()
                  {
                    Id = Unwanted.Id,
                  },
                }
              }).InvokeAsync().DefaultAwait();
          }
        }

        // Null is returned when the option still cannot be found, for example when the add
        // response did not contain it.
        if (Picklist_Option.Exists() is false)
        {
          return null;
        }

        return new IdReferenceJson<long>()
        {
          Id = Picklist_Option.Id,
        };
      }
      else
      {
        return null;
      }
    }

  }
}
