/*
 * Turns each cached time entry into a time activity packet, but only when the entry's invoice
 * passes the Options invoice filter. ConvertItemAsync builds a description and resolves the
 * invoice id. It then maps hours, rate, matter, item template and billing user into a frame
 * together with the serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class TimeActivityAgent :
Agent<TimeActivityJson, Include_TimeActivity>
{
    #region Properties

    public required TimeActivityCache Cache { protected get; init; }

    #endregion
    #region Methods

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
    {
        // Candidates are ordered with Description first, then the item reference name; blank ones
        // are dropped before Coalesce reduces them to a single string.
        string description = new string?[]
        {
            Input.Description,
            Input.Item_Ref?.Name,
        }.WhereIsNotBlank().Coalesce();

        string? invoiceId = GetInvoiceId(Input.Is_Billed);

        // When the filter rejects the invoice id, nothing is yielded, so the entry produces no
        // packet at all.
        if (Options.Includes_Invoice(invoiceId))
        {
            // Hours feed both fields: 1.5 hours at a rate of 200 gives a 90-minute duration and a
            // total of 300. A missing matter, item or billed-by user reference throws
            // InvalidOperationException carrying the record Id; the billed-by user also becomes
            // the creator.
            Frame<TimeActivityPacket> packet = new()
            {
                Original =
                {
                    Id = Input.Id,
                    Description = description,
                    Date = Input.Date,
                    Duration = TimeSpan.FromHours((double)Input.Hours),
                    HourlyRate = Input.Rate,
                    IsBillable = Input.Is_Billable,

                    Total =
                    {
                        Override = Input.Rate * Input.Hours,
                    },

                    Parent = PolymorphicIds.From(Input.Matter_Ref?.Id ?? throw new InvalidOperationException($"Expected reference, found none. [IdRecord.Id: {Input.Id}]"), MigrationDbContextTables.MatterPacket),

                    ArInvoice =
                    {
                        Id = invoiceId,
                    },

                    TimeActivityTemplate =
                    {
                        Id = Input.Item_Ref?.Id ?? throw new InvalidOperationException($"Expected reference, found none. [IdRecord.Id: {Input.Id}]"),
                    },

                    User =
                    {
                        Id = Input.Billed_By_User_Ref?.Id ?? throw new InvalidOperationException($"Expected reference, found none. [IdRecord.Id: {Input.Id}]"),
                    },

                    Created =
                    {
                        By = PolymorphicIds.FromUser(Input.Billed_By_User_Ref?.Id ?? throw new InvalidOperationException($"Expected reference, found none. [IdRecord.Id: {Input.Id}]")),
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            };
            yield return packet.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
    #endregion
}
