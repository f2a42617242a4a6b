/*
 * Turns each legacy User into a UserPacket. UserPacket.ParseName splits the full name into first,
 * middle and last parts, and the best matching login from UserLoginCache_ByUserId supplies the
 * username and email. Status comes from the user's own IsActive flag, not from the login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    [Agents.Pipe]
    internal class UserAgent : Agent<User, Include_User>
    {
        [AgentOption]
        public required UserLoginCache_ByUserId Logins { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
        {
            UserPacket.ParseName(Input.Name, out var FirstName, out var MiddleName, out var LastName);

            // Of several logins, the enabled ones come first, then the one with the longest email,
            // then the one with the longest username. For example, an enabled login with a short
            // email beats a disabled one with a long email. FirstOrDefault gives null when the
            // sequence is empty.
            var Login = Logins.ByIds[Input.Id]
                .OrderByDescending(x => x.IsEnabled)
                .ThenByDescending(x => x.EmailAddress.Length)
                .ThenByDescending(x => x.Username.Length)
                .FirstOrDefault();

            // If no login is found, or its fields are null, random alphanumeric strings fill the
            // email and username, so the packet still carries values.
            string Email = Login?.EmailAddress ?? Random.AlphaNumeric();
            string UserName = Login?.Username ?? Random.AlphaNumeric();

            yield return new UserPacket().Create(x =>
            {
                x.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Disabled;
                x.Id = $"{Input.Id}";
                x.ReferenceCode = Input.Initials;
                x.FirstName = FirstName;
                x.MiddleName = MiddleName;
                x.LastName = LastName;
                x.UserName = UserName;
                x.Email = Email;
            });
        }
    }
}
