/*
 * Turns each legacy activity template into a time or expense template packet, chosen by its Type
 * and gated by the matching include switch; an entry that matches neither branch yields nothing.
 * Both branches reuse the legacy Id as text and require ReferenceCode and Subject, throwing
 * InvalidOperationException when either is null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents
{
    internal class ActivityTemplateAgent : Agent<Legacy.ActivityTemplate, Include_Any>
    {
        public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
        public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }


        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityTemplate Input, QueryExtractorInputContext InputContext)
        {
            var @do = $"{Input.Id}";

            // Hours becomes the Duration, so 1.5 hours gives a 90-minute span; Amount is stored as
            // an override of Total rather than being derived from rate and duration.
            if (Input.Type is ActivityTagType.Time && Include_TimeActivityTemplate.IsEnabled())
            {
                var @add = new Storage.Frame<Storage.TimeActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = @do,
                        ReferenceCode = Input.ReferenceCode ?? throw new InvalidOperationException(),
                        Subject = Input.Subject ?? throw new InvalidOperationException(),

                        Duration = TimeSpan.FromHours(Convert.ToDouble(Input.Hours)),
                        HourlyRate = Input.Rate,

                        Total = { Override = Input.Amount }
                    }
                };
                yield return add.Create();
            }
            // For expenses the same Hours value is reused as the unit Count and Rate as the unit
            // price, so Hours 3 at Rate 20 records three units of 20, with Amount again overriding
            // Total; Subject also fills Description.
            if (Input.Type is ActivityTagType.Expense && Include_ExpenseActivityTemplate.IsEnabled())
            {
                var @add = new Storage.Frame<Storage.ExpenseActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = @do,
                        ReferenceCode = Input.ReferenceCode ?? throw new InvalidOperationException(),
                        Subject = Input.Subject ?? throw new InvalidOperationException(),
                        Description = Input.Subject,

                        Total = { Override = Input.Amount },
                        Unit =
                        {
                            Rate = Input.Rate,
                            Count = Input.Hours
                        }
                    }
                };
                yield return add.Create();
            }
        }
    }
}
