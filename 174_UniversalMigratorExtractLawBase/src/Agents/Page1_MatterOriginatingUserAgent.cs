/*
 * Links each cached matter to the user recorded as its first originating attorney, yielding a
 * participating-entity packet with the originating-attorney role. Conversion resolves the
 * attorney's initials to a user name through one cache, then resolves that name's login to a user
 * profile through a second cache. A packet is yielded only when both lookups produce a match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents
{
    internal class Page1_MatterOriginatingUserAgent : Agent<Legacy.Page1_MatterData, Include_MatterParticipatingUser>
    {
        public required Page1_MatterDataCache Cache { init; protected get; }
        public required UserName_Cache UserName_Lookup { init; protected get; }
        public required UserProfile_UserCache UserProfile_UserLookup { init; protected get; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Page1_MatterData Input, QueryExtractorInputContext InputContext)
        {
            string UserProfileId = null;

            // Only the first user name listed for these initials is used, and any others with the
            // same initials are ignored.
            var usernameByInitials = UserName_Lookup.ByInitials[Input.OriginatingAttorney1].FirstOrDefault();
            if (usernameByInitials != null && UserProfile_UserLookup.ByLogin.TryGetValue(usernameByInitials.Login, out var value))
            {
                UserProfileId = UserProfileSourceId(value.Id);
            }

            // UserProfileId stays null unless a user name was found and its login matched a
            // profile, so in every other case nothing is yielded for this matter.
            if (UserProfileId.IsNotBlank())
            {
                var it = new Frame<MatterParticipatingEntityPacket>();

                it.Original.Id = $"{TableId_MatterParticipatingLookupSelectBox}{StringExtensions_Unicode.Unicode_RightArrow}{Input.Id}{StringExtensions_Unicode.Unicode_RightArrow}{CustomFieldDefinitionIds.OriginatingAttorney}";
                it.Original.Matter.Id = MatterSourceId(Input.MatterId);
                it.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                it.Original.Participant.Id = UserProfileId;
                it.Original.Participant.Role = CustomFieldDefinitionPacketNames.OriginatingAttorney;

                yield return it.CreateIfValid();
            }
        }

        protected override IAsyncEnumerable<Page1_MatterData> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
