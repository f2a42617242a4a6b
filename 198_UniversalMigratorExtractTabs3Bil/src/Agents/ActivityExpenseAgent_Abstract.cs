/*
 * Turns a billed or unbilled legacy expense row into an expense activity frame for the target
 * system. Subclasses fix the concrete input and options types and call ConvertItem for each row.
 * ConvertItem builds a composite id, resolves the matter, activity template and timekeeper through
 * the lookups that must be set at construction, and fills the packet's dates, amounts and links.
 */
using Framework;
using Framework.Data;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents
{
    internal abstract class ActivityExpenseAgent_Abstract<TInput, TOptions> : Agent<TInput, TOptions>
        where TOptions : class
    {
        #region Caches

        /// <summary>
        /// Timekeepers are found by employee number, and ConvertItem takes only the first match.
        /// </summary>
        public required EmployeeCache_ByEmpl UserLoookUp { protected get; init; }
        public required MatterCache_ByReferenceCode MatterCache { protected get; init; }
        public required ActivityTemplateCache_ByCode ActivityTemplates { protected get; init; }
        public required ActivityTagCache_ByReferenceCode ActivityTags { protected get; init; }

        #endregion

        /// <summary>
        /// A billed and an unbilled row with the same matter and row id still get distinct ids
        /// because the prefix differs. Any other subtype gets an empty prefix.
        /// </summary>
        protected static string GetExpenseActivityId(ActivityExpense_Abstract Input)
        {
            var Prefix = "";
            if (Input is ActivityExpense_Billed)
            {
                Prefix = "Billed";
            }
            else if (Input is ActivityExpense_Unbilled)
            {
                Prefix = "Unbilled";
            }
            else
            {
                Prefix = "";
            }
            return Frame.AggregateId(Prefix, Input.MatterId, $"{Input.Id}");
        }

        protected Frame<ExpenseActivityPacket> ConvertItem(ActivityExpense_Abstract Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {

            var InputId = GetExpenseActivityId(Input);

            // When no matter is found, the null Id interpolates to an empty string, so Parent is
            // built from an empty id.
            var Matter = $"{MatterCache.ByIds[Input.MatterId].FirstOrDefault()?.Id}";


            var ActivityTemplateId = GetActivityTemplateIdFromCode(Input.ActivityTemplateCode, ActivityTemplates);

            var User = $"{UserLoookUp.ByIds[Input.TimeKeeper].FirstOrDefault()?.Id}";
            // An empty result stays empty so that no user reference is made. Otherwise the id is
            // run through AggregateId with an empty second part.
            User = User.IsBlank() ? "" : Frame.AggregateId(User, "");

            // The amount is used both as the total override and as the rate of a single unit, so
            // 25.00 becomes a rate of 25.00 × 1 and a total of 25.00. Both dates are converted
            // into the target time zone, and a missing invoice id becomes an empty string.
            var Output = new Frame<ExpenseActivityPacket>()
            {
                Original =
                {
                    Id = InputId,
                    ReferenceCode = $"{Input.ReferenceNumber}",
                    Description = Input.Description,

                    Date = Input.Date_Local.WithTimeZone(TargetTimeZone.Value),
                    IsBillable = !GetNonBillable(Input.BillingMethod),
                    Total =
                    {
                        Override =  Input.Amount,
                    },
                    Unit =
                    {
                        Rate = Input.Amount,
                        Count = 1,
                    },
                    Parent = PolymorphicIds.From(Matter, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = Input.InvoiceId ?? ""
                    },
                    ExpenseActivityTemplate =
                    {
                        Id = ActivityTemplateId,
                    },
                    User =
                    {
                        Id = User,
                    },
                    Created =
                    {
                        At =  Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                    Updated =
                    {
                        At =  Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            };

            return Output.Create();
        }
    }
}
