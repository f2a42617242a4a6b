/*
 * Ways a conversation can be shared. Unknown is 0, so it is the default.
 */
namespace CYNOVIA.Clio.Http.Data
{
    public enum ConversationSharingOption
    {
        Unknown,

        ClioConnect,

        ClioForClientsApp,
    }
}
