/*
 * Turns one legacy negotiation record into a note under its matter. The note's text combines the
 * negotiation description with a line about the amount demanded.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class MatterNoteNegotiationAgent : Agent<MatterNoteNegotiation, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteNegotiation Input, QueryExtractorInputContext InputContext)
    {
        string NoteId = GetMatterNoteNegotiationId(Input.Id);
        // Parts are joined after blank ones are dropped. For example, a description of "Offer
        // rejected" with AmountDemanded 5000 gives the description, then the demanded label
        // followed by the formatted 5000. An amount of zero or less swaps in the empty-value text
        // instead.
        string Description = new[] { Input.Description, Input.AmountDemanded > 0 ? Localised.NoteAmountDemandedLabel + CustomFieldValuePacket.StringValue(Input.AmountDemanded) : Localised.NoteAmountDemandedEmptyValue }.WhereIsNotBlank().JoinLine();

        // No note is produced only when the combined text is blank. That happens when the
        // description is blank and the amount part is blank too.
        if (FlagOptions.IsEnabled (Include_MatterNote) && Description.IsNotBlank())
            yield return new Frame<NotePacket>()
            {

                Original =
                {

                    Id = NoteId,

                    Subject = Note_Subject_Negotiation,
                    Description = TextMember.FromText(Description),

                    Parent =PolymorphicIds.From(GetMatterId (Input.Matter_Id), MigrationDbContextTables.MatterPacket),

                },

                Source =
                {

                    Content = SerializeToString (Input.Raw_Content)

                }

            }.CreateIfValid();

    }

}
