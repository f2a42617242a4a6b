/*
 * Converts each legacy user category into a single UserCategoryPacket carrying its interpolated id
 * and subject. The packet is emitted only while the user-category include option reports enabled.
 */
namespace UniversalMigrator.Extract.BelroDex.Agents
{

    internal class UserCategoryAgent : Agent<Input_UserCategory, Include_Any>
    {
        public required Include_UserCategory Include_UserCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_UserCategory Input, QueryExtractorInputContext InputContext)
        {
            // Formatted by interpolation, like the UserCategoryId reference built in UserAgent.
            string iid = $"{Input.Id}";

            if (Include_UserCategory.IsEnabled())
            {
                var item = new Frame<UserCategoryPacket>()
                {
                    Original =
                    {
                        Id       = iid,
                        Subject  = Input.Subject,
                    }
                }.Create();

                yield return item;
            }
        }
    }

}
