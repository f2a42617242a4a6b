/*
 * Turns each legacy user, read from the shared UserCache, into migration packets: a user packet
 * and a packet placing that user in its user category. Each kind is produced only when its include
 * option reports enabled, so one input yields zero, one or two items.
 */
namespace UniversalMigrator.Extract.BelroDex.Agents
{

    internal class UserAgent : Agent<Input_User, Include_Any>
    {
        public required Include_User Include_User { protected get; init; }
        public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
        public required UserCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_User Input, QueryExtractorInputContext InputContext)
        {
            // The numeric id becomes the string key for both packets, e.g. Id 42 gives "42", so
            // the participation packet points at the same user.
            string iid = $"{Input.Id}";

            if (Include_User.IsEnabled())
            {
                // Inactive users are still emitted, with status Deleted rather than skipped.
                var item = new Frame<UserPacket>()
                {
                    Original =
                    {
                        Status      = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                        Id          = iid,
                        FullName    = Input.FullName,
                        FirstName   = Input.FirstName,
                        LastName    = Input.LastName,
                        UserName    = Input.UserName,
                        Password    = Input.Password,
                        Email       = Input.Email,
                        Fax         = Input.Fax,
                        Phone       = Input.Phone,
                    }
                }.Create();

                yield return item;
            }

            if (Include_UserCategoryParticipatingUser.IsEnabled())
            {
                // Participant type UserPacket plus iid ties this record to the user emitted above,
                // and the category reference is the interpolated UserCategoryId.
                var item = new Frame<UserCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id            = iid,
                        UserCategory  = { Id = $"{Input.UserCategoryId}" },
                        Participant   = { Type = MigrationDbContextTables.UserPacket, Id = iid },
                    }
                }.Create();

                yield return item;
            }
        }

        protected override IAsyncEnumerable<Input_User> GetItemsAsync(CancellationToken Token) =>
            Cache;
    }

}
