/*
 * Checks each custom field preset before accepting it. The agent runs when either the contact or
 * the matter preset include is enabled. Checks run in order: subject and description, the
 * definition lookup, then the stored definition's kind.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class CustomFieldDefinitionPicklistOptionAgent : Agent<CustomFieldPresetPacket, Include_Any>
    {
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
        { protected get; init; }
        public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
        { protected get; init; }

        public required Map_Id_To_Result<CustomFieldDefinitionPacket, string> Definitions
        { protected get; init; }

        /// <summary>
        /// Returns false only when both preset includes are off.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (Include_ContactCustomFieldPreset.IsEnabled())
                return true;

            if (Include_MatterCustomFieldPreset.IsEnabled())
                return true;

            return false;
        }

        protected override Task<string> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Require is called only when Subject and Description are both blank, so either one
            // filled skips it.
            if (Input.Final.Subject.IsBlank()
                && Input.Final.Description.IsBlank())
                Require(Input, Input.Final.Subject);

            // The lookup result is discarded; only the check on the referenced definition id
            // matters here.
            StorageAccess.GetOrThrow
                (Input, Definitions,
                    x => x.Final.CustomFieldDefinition.Id);

            {
                // The query reads the Kind of the stored definition frame with the same id and
                // runs at FirstOrDefault.
                var information =
                    from x in Context.DbContext.Set<Frame<CustomFieldDefinitionPacket>>()
                    where x.Id == Input.Final.CustomFieldDefinition.Id
                    select x.Final.Kind;
                // A definition of any other kind makes the item fail with an exception.
                if (information.FirstOrDefault() != MigrationDbContextTables.CustomFieldPresetPacket)
                    throw new InvalidOperationException
                        ("The definition kind expected is CustomFieldPresetPacket.");
            }

            // Accept's string is wrapped in a completed task, so the method runs synchronously.
            return Task.FromResult(Accept(Input));
        }
    }
}
