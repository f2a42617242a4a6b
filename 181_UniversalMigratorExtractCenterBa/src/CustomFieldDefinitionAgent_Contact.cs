/*
 * Feeds the shared custom-field conversion with contact field definitions. GetItemsAsync streams
 * the values of Cache.Fields_Extended, and IsCustomField applies the contact-specific test. Every
 * item gets the contact packet table as its parent type, so its output can only pass the include
 * filters that accept that type.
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
    internal class CustomFieldDefinitionAgent_Contact
        : CustomFieldDefinitionAgent<Include_Any>
    {
        /// <summary>
        /// Must be set at initialization; its extended field map is the only item source for this
        /// agent.
        /// </summary>
        public required ResolvedContactDefinitionCache Cache
        {
            protected get; init;
        }

        protected override String GetParentType
            (FieldDefinitionJson Input)
        {
            return MigrationDbContextTables.ContactPacket;
        }

        protected override Boolean IsCustomField
        (
            FieldDefinitionJson Input
        )
        {
            return IsCustomField_Contact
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
