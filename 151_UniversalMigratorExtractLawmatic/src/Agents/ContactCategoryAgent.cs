/*
 * Converts each cached custom contact type into a contact category packet whose subject is the
 * type's name, or an empty string when the name is missing. Nothing is emitted when the contact
 * category include is disabled.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class ContactCategoryAgent : Agent<CustomContactTypeJson,Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory {
        protected get;
        init;
    }
    #region Cache
    public required CustomContactTypeApiCache Cache
    {
        protected get;
        init;
    }
    #endregion
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomContactTypeJson Input,QueryExtractorInputContext InputContext)
    {
        if(Include_ContactCategory.IsEnabled(false))
        {
            // The category Id comes from the same GetId used for these records, so membership
            // packets built from a person's Custom_Contact_Type relationship can refer to it.
            var Packet = new Frame<ContactCategoryPacket>() {
                Original = {
                    Id = GetId(Input),
                    Subject = Input.Attributes?.Name ?? ""
                },
                Source = {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input)
                }
            }.WithMeta(Input).Create();
            yield return Packet;
        }
    }
    /// <summary>
    /// The cache itself is the async sequence of contact types to convert.
    /// </summary>
    protected override IAsyncEnumerable<CustomContactTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
