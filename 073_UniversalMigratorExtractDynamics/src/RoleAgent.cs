/*
 * Converts one role record into a user-category packet, using the role name as the subject.
 * Nothing is produced when the user-category include is disabled.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    internal class RoleAgent : Agent<RoleJson, Include_Any>
    {
        public required Include_UserCategory Include_UserCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input, QueryExtractorInputContext InputContext)
        {
            // The id is read before the include check, so a record without an id throws even when
            // nothing would be emitted.
            String Id = Input.Id ?? throw new InvalidOperationException();

            if (Include_UserCategory.IsEnabled())
            {
                // Coalesce turns a missing name into an empty subject.
                yield return new Frame<UserCategoryPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Input.Name.Coalesce(),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    }
                }.WithMeta(Input).Create();
            }
        }
    }
}
