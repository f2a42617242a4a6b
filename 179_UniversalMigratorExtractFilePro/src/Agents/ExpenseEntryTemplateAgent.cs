/*
 * Turns each legacy expense template into an expense activity template frame whenever that packet
 * type is enabled. Its id comes from the same helper that expense entries use for their template
 * links.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

using UniversalMigrator.Agents;
using Legacy;

internal class ExpenseEntryTemplateAgent : Agent<ExpenseEntryTemplate, Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntryTemplate Input, QueryExtractorInputContext InputContext)
    {
        // Shares GetExpenseEntryTemplateId with ExpenseEntryAgent, so activities point at this
        // packet.
        var id = GetExpenseEntryTemplateId(Input.Id);

        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            // Inactive templates are kept but marked Archived rather than dropped.
            var status = Input.IsActive ? Storage.PacketStatus.Extant : Storage.PacketStatus.Archived;

            // A null amount is stored as an override of 0. The full input is also serialized into
            // Source.
            yield return new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    Subject = Input.Subject,
                    Total =
                    {
                        Override = Input.Amount ?? 0
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
        }
    }
}
