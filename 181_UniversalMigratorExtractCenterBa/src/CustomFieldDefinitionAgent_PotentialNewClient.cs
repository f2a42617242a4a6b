/*
 * Feeds the shared custom-field conversion with potential-new-client field definitions, streaming
 * the values of Cache.Fields_Extended and filtering them with the potential-new-client
 * custom-field test. The parent type used is the matter packet table, so these definitions and
 * presets pass the same filters and carry the same Parent.Type as matter fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents
{
    internal class CustomFieldDefinitionAgent_PotentialNewClient
        : CustomFieldDefinitionAgent<Include_Any>
    {
        public required ResolvedPotentialNewClientDefinitionCache Cache
        {
            protected get; init;
        }

        /// <summary>
        /// Returns the matter table on purpose of routing, not a separate potential-new-client
        /// type, so matter include settings govern this agent's output too.
        /// </summary>
        protected override String GetParentType
            (FieldDefinitionJson Input)
        {
            return MigrationDbContextTables.MatterPacket;
        }

        protected override Boolean IsCustomField
        (
            FieldDefinitionJson Input
        )
        {
            return IsCustomField_PotentialNewClient
                (Input);
        }

        protected override IAsyncEnumerable<FieldDefinitionJson> GetItemsAsync
        (
            CancellationToken Token
        )
        {
            return
                this.

                    Cache.

                    Fields_Extended.Values.
                        ToAsyncEnumerable();
        }
    }
}
