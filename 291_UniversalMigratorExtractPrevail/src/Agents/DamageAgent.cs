/*
 * Turns one damage record into a DamagePacket frame, but only while Include_Damage is enabled. The
 * packet's from and till dates are shifted into the target time zone. The input amount becomes the
 * total override, and the parent is linked through MatterId to the matter packet table.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

using MDamage = Damage;
using TInclude = Include_Any;

internal class DamageAgent :
    Agent<MDamage, TInclude>
{
    required public Include_Damage Include_Damage { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MDamage Input, QueryExtractorInputContext InputContext)
    {
        var Input_Id = Input.Id;

        // When the include is disabled, the iterator ends without yielding, so this input produces
        // no output at all.
        if (Include_Damage.IsEnabled())
        {
            // WithMeta fills the created fields from Input, and the updated fields as well when
            // Input is an EditableRecord. Create runs only after all packet fields are set.
            var Result = new Frame<DamagePacket>
            {
                Original =
                {
                    Id = Input_Id,
                    Kind = Input.Type,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Date =
                    {
                        From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
                        Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value),
                    },
                    Total =
                    {
                        Override = Input.Amount_Total,
                    },
                    Parent = Input.MatterId.From(MigrationDbContextTables.MatterPacket),
                },
            }
            .WithMeta(Input)
            .Create();

            yield return Result;
        }
    }
}
