/*
 * Turns Box user records into user packets for the migration. GetItemsAsync uses the user cache
 * directly as the stream of input users. ConvertItemAsync maps each user into a Frame of
 * UserPacket. Nothing is produced for a user unless the user include option is enabled. Null text
 * fields become empty strings, and the raw record is kept as serialized source content.
 */
namespace UniversalMigrator.Extract.Box.Agents
{
    using System;
    using System.Collections.Generic;
    using global::Box.Sdk.Gen;
    using global::Box.Sdk.Gen.Schemas;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;
    using yAgents = UniversalMigrator.Agents;

    internal class UserAgent : Agent<global::Box.Sdk.Gen.Schemas.UserFull, UniversalMigrator.Agents.Include_Any>
    {
        public required UniversalMigrator.Agents.Include_User Include_User { protected get; init; }
        public required UniversalMigrator.Common.Box.Agents.UserApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(global::Box.Sdk.Gen.Schemas.UserFull Input, yAgents.QueryExtractorInputContext InputContext, AgentContext Context)
        {
            string Id = Input.Id.GetUserId();
            // When this check fails, the iterator ends without yielding, so that user adds nothing
            // downstream.
            if (Include_User.IsEnabled(false))
            {
                string FullName = Input.Name ?? String.Empty;
                // A null Name arrives here as an empty string, so ParseName always gets a non-null
                // input.
                UserPacket.ParseName(FullName, out string FirstName, out string MiddleName, out string LastName);
                Frame<UserPacket> FrameValue = new Frame<UserPacket>();
                // Only an explicitly active account is marked Active; any other status, or a
                // missing one, falls back to Archived.
                FrameValue.Original.Status = (Input.Status?.Value == UserStatusField.Active ? PacketStatus.Active : PacketStatus.Archived);
                FrameValue.Original.Id = Id;
                FrameValue.Original.FullName = FullName;
                FrameValue.Original.FirstName = FirstName;
                FrameValue.Original.MiddleName = MiddleName;
                FrameValue.Original.LastName = LastName;
                FrameValue.Original.Email = Input.Login ?? String.Empty;
                FrameValue.Original.Phone = Input.Phone ?? String.Empty;
                FrameValue.Original.TimeZone = Input.Timezone ?? String.Empty;
                FrameValue.Original.Title = Input.JobTitle ?? String.Empty;
                FrameValue.Original.Created.At = Input.CreatedAt;
                FrameValue.Original.Updated.At = Input.ModifiedAt;
                // The whole Box record is serialized, so fields not mapped above are still carried
                // in the frame.
                FrameValue.Source.Content = Serialize(Input);
                yield return FrameValue.Create();
            }

        }

        protected override IAsyncEnumerable<global::Box.Sdk.Gen.Schemas.UserFull> GetItemsAsync(System.Threading.CancellationToken Token)
        {
            // The cancellation token is not passed on; the cache is enumerated as it stands.
            return Cache;
        }
    }
}
