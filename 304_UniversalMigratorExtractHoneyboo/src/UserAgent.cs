/*
 * Turns company team members read from a cached query into user packets: GetItemsAsync hands the
 * cache to the base agent as its item stream, and ConvertItemAsync maps each member to at most one
 * packet.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents {
    // ### Class
    // Retrieves and normalizes Honeybook company team member resources.
    //
    // #### Inheritance
    // Agent<CompanyJsonTeamMember, Include_Any>
    internal class UserAgent : Agent<CompanyJsonTeamMember, Include_Any> {
        // ### Property
        // Gets the boolean required policy that includes user accounts.
        public required Include_User Include_User { protected get; init; }

        // ### Property
        // Gets the cache.
        public required Common.Honeybook.Caching.CurrentCompanyTeamMemberApiQuery Cache { protected get; init; }

        /// <summary>
        /// Yields nothing for a member when FlagOptions.IsEnabled reports the user option off.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            CompanyJsonTeamMember Input,
            QueryExtractorInputContext InputContext) {

            // A missing id becomes an empty string, so packets never carry a null id.
            string id = Input.Id ?? string.Empty;

            // The name is split even when no packet follows; a null full name is parsed as empty.
            UserPacket.ParseName(Input.Full_Name ?? string.Empty, out string first_name, out string middle_name, out string last_name);

            if (FlagOptions.IsEnabled(Include_User, false)) {
                var packet = new Frame<UserPacket>();

                packet.Original.Id = id;

                packet.Original.FullName = Input.Full_Name ?? string.Empty;
                packet.Original.FirstName = first_name;
                packet.Original.MiddleName = middle_name;
                packet.Original.LastName = last_name;

                packet.Original.Email = Input.Email ?? string.Empty;

                // Source keeps the serialized raw member and its view link apart from the
                // normalized Original fields.
                packet.Source.Content = Serialize(Input);
                packet.Source.View_Url = GetViewUrl(Input);

                yield return packet.Create();
            }
        }
        /// <summary>
        /// The cache itself is returned as the enumerable; the token is not passed to it.
        /// </summary>
        protected override IAsyncEnumerable<CompanyJsonTeamMember> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
    }
}
