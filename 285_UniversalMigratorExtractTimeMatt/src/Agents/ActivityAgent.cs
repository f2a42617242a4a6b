/*
 * Turns each legacy activity row into at most one time or expense activity frame, followed by up
 * to five custom field value frames that carry its legacy identifiers. The include filters decide,
 * per invoice and per parent table, whether anything is emitted. The category cache maps the row's
 * reference code to a template id, preferring a category of the same activity type. The target
 * packet table is computed once and reused as both the custom values' parent and the key of their
 * field definitions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents
{
    class ActivityAgent : Agent<Activity, Include_Any>
    {
        /// <summary>
        /// Injected filters: the activity filters judge the row's invoice, the custom field filters
        /// judge the packet table.
        /// </summary>
        required public Include_TimeActivity Include_TimeActivity { protected get; init; }
        required public Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
        required public Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }
        required public Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { protected get; init; }
        /// <summary>
        /// Indexed by reference code; one code can hold several categories of differing activity
        /// types.
        /// </summary>
        required public ActivityCategoryCache_ByReferenceCode ActivityCategories { protected get; init; }

        /// <summary>
        /// Yields nothing when the filters exclude the row, otherwise one activity frame, and up to
        /// five more when a custom field filter accepts the parent table.
        /// </summary>
        protected async override IAsyncEnumerable<object> ConvertItemAsync(Activity Input, QueryExtractorInputContext InputContext)
        {
            var Id = Input.Id;
            var User_Id = Initials_to_Id(Input.Primary_Staff_Initials);
            var Matter_Id = Input.MatterId;
            var Invoice_Id = Input.InvoiceId;
            // Only NonBillable counts as not billable; Billable_Free stays billable, with its
            // total zeroed below.
            var Is_Billable = Input.BillingType is not ActivityBillingType.NonBillable;
            var Total = Input.Total;

            if(Input.BillingType is ActivityBillingType.Billable_Free)
            {
                //looking at the database, this indicates that the activity was free and total is therefore
                //usually zero... not confident in this but it's what I'm doing for now
                Total = 0;
            }

            // A time activity whose code holds both a time and an expense category gets the time
            // one; with no type match the code's first category is used; with none at all the
            // error handler supplies the value.
            var ActivityCategoryId = (ActivityCategories.ByIds[Input.ActivityCategoryReferenceCode].FirstOrDefault(x => x.Type == Input.Type) ?? ActivityCategories.ByIds[Input.ActivityCategoryReferenceCode].FirstOrDefault())?.Id
                ?? Session.Errors.UnexpectedValue();

            // The billing date takes precedence over the activity date whenever it is present.
            var Date = (Input.Bill_Date_Local ?? Input.Date_Local).WithTimeZone(TargetTimeZone.Value);
            // Each billing type reads its own duration column, so a free activity reports its
            // no-charge time rather than the default one.
            var Duration = Input.BillingType switch
            {
                ActivityBillingType.Billable_Free => Input.Duration_NoCharge,
                ActivityBillingType.NonBillable => Input.Duration_NonBillable,
                _ => Input.Duration_Default
            };

            // Any type other than time or expense leaves this false, so no activity frame is
            // emitted for it.
            var Include_Line_Item = (Input.Type is ActivityType.TimeActivity && Include_TimeActivity.Includes_Invoice(Invoice_Id))
                || (Input.Type is ActivityType.ExpenseActivity && Include_ExpenseActivity.Includes_Invoice(Invoice_Id));

            // Evaluated before the branches, so an unexpected type reaches the error handler even
            // when no line item is included.
            var Parent_MigrationDbContextTableName = (Input.Type switch
            {
                ActivityType.TimeActivity => MigrationDbContextTables.TimeActivityPacket,
                ActivityType.ExpenseActivity => MigrationDbContextTables.ExpenseActivityPacket,
                _ => Session.Errors.UnexpectedValue(),
            })!;

            if (Include_Line_Item && Input.Type is ActivityType.TimeActivity)
            {
                yield return new Frame<TimeActivityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Description = Input.Description,
                        Date = Date,
                        Duration = Duration,
                        HourlyRate = Input.Rate,
                        IsBillable = Is_Billable,
                        Total = { Override = Total },
                        Parent = PolymorphicIds.From(Matter_Id, MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = Invoice_Id },
                        TimeActivityTemplate = { Id = ActivityCategoryId },
                        User = { Id = User_Id },
                        Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                    }
                }.Create();

                //PortalEnabled is not migrated
            }
            else if (Include_Line_Item && Input.Type is ActivityType.ExpenseActivity)
            {
                // The duration becomes the unit count, e.g. 90 minutes gives 1.5 units at the
                // row's rate.
                yield return new Frame<ExpenseActivityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Description = Input.Description,
                        Date = Date,
                        IsBillable = Is_Billable,
                        Total = { Override = Total },
                        Unit = { Rate = Input.Rate, Count = (decimal)Duration.TotalHours },
                        Parent = PolymorphicIds.From(Matter_Id, MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = Invoice_Id },
                        ExpenseActivityTemplate = { Id = ActivityCategoryId },
                        User = { Id = User_Id },
                        Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                    }
                }.Create();

                //ExpenseProfile is not migrated
                //PortalEnabled is not migrated
            }

            // Both halves require the line item, so custom values are never emitted for an
            // activity whose own frame was skipped.
            if((Include_Line_Item && Include_TimeActivityCustomFieldValue.Includes_Parent(Parent_MigrationDbContextTableName))
                || (Include_Line_Item && Include_ExpenseActivityCustomFieldValue.Includes_Parent(Parent_MigrationDbContextTableName)))
            {
                // Five fixed legacy-identifier fields, each written as Active; a null legacy value
                // is still passed through as the value.
                foreach(var (status, Custom_Field_Name, value) in new (PacketStatus status, String Custom_Field_Name, String? value)[]
                {
                    (PacketStatus.Active, PcLaw_Activity_Id, Input.PcLaw_Id),
                    (PacketStatus.Active, PcLaw_Contact_Id, Input.PcLaw_Contact_Id),
                    (PacketStatus.Active, PCLaw_Contact_ReferenceCode, Input.PcLaw_Contact_ReferenceCode),
                    (PacketStatus.Active, PcLaw_Matter_Id, Input.PcLaw_Matter_Id),
                    (PacketStatus.Active, PcLaw_Matter_ReferenceCode, Input.PcLaw_Matter_ReferenceCode),
                })
                {
                    // The value id combines the activity id with the field name, keeping the five
                    // values distinct per activity, while the definition id combines table and
                    // field name, so all activities of one type share the same definitions.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId(Id, Custom_Field_Name),
                            Value = value,
                            Parent = PolymorphicIds.From(Id, Parent_MigrationDbContextTableName),
                            CustomFieldDefinition = { Id = Frame.AggregateId(Parent_MigrationDbContextTableName, Custom_Field_Name)! },
                        }
                    }.CreateIfValid()!;
                }
            }
        }
    }
}
