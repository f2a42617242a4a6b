/*
 * Converts each legacy document category into exactly one category packet, carrying its id,
 * reference code, subject and active or archived status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents
{
    /// <summary>
    /// DocumentCategoryAgent.
    /// </summary>
    internal class DocumentCategoryAgent : Agent <DocumentCategory, Include_DocumentCategory>
    {
        protected override async IAsyncEnumerable< object > ConvertItemAsync( DocumentCategory Input, QueryExtractorInputContext InputContext )
        {
            await Task.CompletedTask;

            // A category without an id gets a fresh time-ordered version 7 GUID, and each run
            // generates a different one.
            string Id = Input.Id ?? Guid.CreateVersion7().ToString();

            // Inactive categories are kept but marked Archived instead of being dropped.
            Frame <DocumentCategoryPacket> Frame = new()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Current : PacketStatus.Archived,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            };

            yield return Frame.Create();
        }
    }
}
