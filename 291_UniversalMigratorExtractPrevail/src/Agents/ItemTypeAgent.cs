/*
 * Maps each legacy item type row to a lookup packet: a matter stage, or a time, expense or fee
 * activity template, depending on its Type. Each kind is gated by its own Include setting, so a
 * row yields one packet when its kind is enabled and nothing otherwise. The row's Description
 * serves as both the packet Id and its Subject, so rows that share a description produce packets
 * with the same Id.
 */
namespace UniversalMigrator.Extract.Prevail.Agents;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;

class ItemTypeAgent
        : Agent<ItemType, Include_Any>
{
    /// <summary>
    /// Each Include switch gates one of the four packet kinds below, and all four must be set when
    /// the agent is created.
    /// </summary>
    public required Include_MatterStage Include_MatterStage { init; protected get; }
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { init; protected get; }
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { init; protected get; }
    public required Include_FeeActivityTemplate Include_FeeActivityTemplate { init; protected get; }

    // -------------------------------------------------------------------------

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ItemType Input, QueryExtractorInputContext InputContext)
    {
        // The setting is checked before the type. Because Type can equal only one of the four
        // values, at most one of these blocks yields.
        if (Include_MatterStage.IsEnabled(false))
        {
            if (Input.Type == ItemTypeType.MatterStage)
            {
                // Frame fills the Original part and Create builds the packet. Description is
                // marked non-null with !, so a null description is not caught here.
                var MatterStagePacket = new Frame<MatterStagePacket>
                {
                    Original =
                    {
                        Id = Input.Description!,
                        Subject = Input.Description!,
                    },
                }.Create();
                yield return MatterStagePacket;
            }
        }

        if (Include_TimeActivityTemplate.IsEnabled(false))
        {
            if (Input.Type == ItemTypeType.TimeActivityTemplate)
            {
                // Same shape as the matter stage block, with the description copied into both Id
                // and Subject.
                var TimeActivityTemplatePacket = new Frame<TimeActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = Input.Description!,
                        Subject = Input.Description!,
                    },
                }.Create();
                yield return TimeActivityTemplatePacket;
            }
        }

        if (Include_ExpenseActivityTemplate.IsEnabled(false))
        {
            if (Input.Type == ItemTypeType.ExpenseActivityTemplate)
            {
                var ExpenseActivityTemplatePacket = new Frame<ExpenseActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = Input.Description!,
                        Subject = Input.Description!,
                    },
                }.Create();
                yield return ExpenseActivityTemplatePacket;
            }
        }

        // This is the last branch. A row whose Type matches none of the four kinds falls through
        // every block and yields nothing.
        if (Include_FeeActivityTemplate.IsEnabled(false))
        {
            if (Input.Type == ItemTypeType.FeeActivityTemplate)
            {
                var FeeActivityTemplatePacket = new Frame<FeeActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = Input.Description!,
                        Subject = Input.Description!,
                    },
                }.Create();
                yield return FeeActivityTemplatePacket;
            }
        }
    }
}
