/*
 * Makes sure each custom field definition linked to a preset packet offers the packet's subject as
 * a picklist option, then returns that subject as the item's result id. For each linked field id
 * it reads the live definition through the API client, merges the subject into its option names,
 * trims the list and writes the list back only when the subject is missing. The injected includes
 * and the definition result map are set at construction, and the map must already hold the
 * packet's definition.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class CustomFieldPresetAgent : Agent<CustomFieldPresetPacket, Include_Any, JsonBase>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Include_PracticeAreaCustomFieldPreset Include_PracticeAreaCustomFieldPreset { protected get; init; }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldResults { protected get; init; }
    #region Overridden members
    /// <summary>
    /// Asks for no concurrent groups, since each item reads a definition's option list and writes
    /// back a whole replacement list, so parallel items on the same field could overwrite each
    /// other's options.
    /// </summary>
    protected override int Maximum_Concurrent_Groups() =>
        AgentConcurrency.None;

    protected override async Task<JsonBase?> InjectItemAsync(Frame<CustomFieldPresetPacket> Input,
                                                             ConcurrentInjectorAgent9Context Context,
                                                             AgentContext AgentContext)
    {
         // Looks up the earlier injection result for this packet's custom field definition, keyed
         // on the same definition id on both sides.
         var CustomFieldResult = StorageAccess.GetOrThrow(Input,
                                                          CustomFieldResults,
                                                          x => x.Final.CustomFieldDefinition.Id,
                                                          x => x.Final.CustomFieldDefinition.Id);

         var Subject = Input.Final.Subject_Computed();

         JsonBase? Result = null;

         // One definition result can carry several remote field ids, and each gets the same
         // subject added.
         foreach (var Item in CustomFieldResult.GetCustomFieldIds())
         {
              var CustomFieldDefinitionJson = await AgentContext.ApiClient
                                                                .CustomFieldDefinition
                                                                .SelectItemAsync(Item)
                                                                .DefaultAwait();

              // Starts from the option names the remote definition already has, or an empty list
              // when the definition or its options are absent.
              var Options = new List<string>()
              {
                   CustomFieldDefinitionJson?.Attributes?
                                            .List_Options?
                                            .EmptyIfNull()
                                            .Select (x => x.Name)
                   ??
                   []
              };

              Options.Add(Subject);

              // Drops blank names and duplicates, so a subject already present is not added twice.
              var UniqueOptions = Options.WhereIsNotBlank()
                                         .Distinct()
                                         .ToList();

              var BadItems = CustomFieldPresetPacketNames.TemporaryHashSet(0, 2);

              // While more than two options remain, removes the first one found in BadItems. If
              // three remain and only one is in the set, that one goes and two are kept. If none
              // is in the set, the loop stops and the list stays longer than two.
              while (UniqueOptions.Count > 2)
              {
                   var First = UniqueOptions.Where(x => x.IsNotBlank() &&
                                                        BadItems.Contains(x))
                                            .FirstOrDefault();

                   if (First is null)
                   {
                        break;
                   }

                   UniqueOptions.Remove(First);
              }

              var Picklist = CustomFieldDefinitionJson?.Attributes?
                                                      .List_Options?
                                                      .EmptyIfNull()
                                                      .Where(x => x.Name.AsText().Equals(Subject))
                                                      .FirstOrDefault();

              // An update is sent only when the subject is not yet an option, so repeated runs
              // leave an existing definition unchanged.
              if (Picklist is null)
              {
                   var Command = new CustomFieldDefinitionCommand()
                   {
                        List_Options = UniqueOptions.ToImmutableList()
                   };

                   var JsonResult = await AgentContext.ApiClient
                                                      .CustomFieldDefinition
                                                      .UpdateItemAsync(Item,
                                                                       Command)
                                                      .DefaultAwait();

                   Picklist = JsonResult?.Attributes?
                                         .List_Options?
                                         .EmptyIfNull()
                                         .Where(x => x.Name.AsText().Equals(Subject))
                                         .FirstOrDefault();
              }
         }

          // The result exists only for a non-blank subject. Otherwise null is returned even when
          // definitions were updated.
          if (Subject is not null &&
              Subject.IsNotBlank())
          {
               Result = new JsonBase()
               {
                    Id = Subject
               };
          }

         return Result;
    }
    #endregion
}
