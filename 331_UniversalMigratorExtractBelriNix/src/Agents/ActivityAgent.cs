/*
 * Converts each legacy activity record into at most one time, fee or expense frame, chosen by its
 * type and rate type. ConvertItemAsync first classifies the input and picks the matching category
 * id as the template id. It then gathers the fields all three packets share: id, merged
 * description, date, user, invoice and parent. A frame is yielded only when the include option for
 * that kind accepts the invoice reference. The branches that set the flags are mutually exclusive,
 * so a single input never yields two frames, and inputs matching no branch yield nothing.
 */
namespace UniversalMigrator.Extract.BelriNix.Agents;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using Legacy = UniversalMigrator.Extract.BelriNix.Legacy;


internal class ActivityAgent : Agent<Legacy.Activity, Include_Any>

{
    /// <summary>
    /// Each of these three options decides, through Includes_Invoice on the invoice reference,
    /// whether its kind of activity is emitted.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }
    /// <summary>
    /// Looked up by DescriptionNoteId so a linked note's text can extend the activity description.
    /// </summary>
    public required NoteCache Notes { protected get; init; }

    protected override async IAsyncEnumerable<System.Object?>
        ConvertItemAsync(Legacy.Activity Input, QueryExtractorInputContext InputContext)
    {

        // When the legacy id is missing, a fresh GUID is used, so repeated runs give such records
        // different ids.
        System.String? id =  Input.Id ?? System.Guid.NewGuid().ToString();


        // Billed-based
        // These are the substantive meaningful fields.
        System.String? invoiceReference = null;
        System.DateTime? date = null;
        System.Decimal rate = System.Decimal.Zero;
        System.String? userId = null;


        // Converted based.
        // These need to be externally evaluated before returning conversion object.
        System.Boolean isTimeActivity = false;
        System.Boolean isExpenseActivity = false;
        System.Boolean isFeeActivity = false;
        // Every branch below that sets a flag also replaces this GUID with a category id.
        System.String? templateId = System.Guid.NewGuid().ToString();


        // Type Time with RateType Hourly becomes a time activity, and Time with FlatFee becomes a
        // fee activity. Both take TimeActivityCategoryId. Type Expense takes
        // ExpenseActvitityCategoryId. Any other combination sets no flag.
        if (Input.Type == Legacy.ActivityType.Time)
        {
            // Always create hourly activities for billable hours.
            if (Input.RateType == Legacy.ActivityRateType.Hourly)
            {
                isTimeActivity = true;
                templateId = Input.TimeActivityCategoryId;
            }

            // Fee categories represent a flat-fee (non-hourly) amount for tracking.
            // This is a feature of "legacy" BelriNix installations that have many attorneys and have relied on
            // this for contribution tracking. This functionality is may not exist in any current installation.
            else if (Input.RateType == Legacy.ActivityRateType.FlatFee)
            {
                isFeeActivity = true;
                templateId = Input.TimeActivityCategoryId;
            }
        }
        else if (Input.Type == Legacy.ActivityType.Expense)
        {
            isExpenseActivity = true;
            templateId = Input.ExpenseActvitityCategoryId;
        }


        invoiceReference = Input.InvoiceId;
        date = Input.Date;
        rate = Input.Rate;
        userId = Input.UserId;

        // The legacy description and the note's description are combined by JoinLine after
        // WhereIsNotBlank. For example, "Call client" with the note "Discussed terms" gives both
        // texts. If no note matches, ?. yields null for the second entry.
        System.String description_Extended = new[]{
            Input.Description,
            Notes.ById.TryGetValue(Input.DescriptionNoteId)?.Description,
        }.WhereIsNotBlank().JoinLine(1);

        System.Decimal total_Price = Input.Total_Billed;

        // The parent is split into a schema and an id, which each packet recombines with
        // PolymorphicIds.From.
        var  (ParentSchema, ParentId) =  GetParent(Input.Parent);

        // Invoice-only, time activity conversion
        if
        (
            isTimeActivity
            && ((ActivityEngineOption)Include_TimeActivity).Includes_Invoice(invoiceReference)
        )
        {
            // Reached only for hourly time activities whose invoice reference the time option
            // accepts. The option is cast to ActivityEngineOption to reach Includes_Invoice.
            Frame<TimeActivityPacket> timeActivityFrame = new();

            timeActivityFrame.Original.Id = id;
            timeActivityFrame.Original.Description = description_Extended;
            timeActivityFrame.Original.Date = date;
            // Billed units are read as hours, so 1.5 gives 1 hour 30 minutes. The decimal is
            // converted to double for TimeSpan.FromHours.
            timeActivityFrame.Original.Duration = System.TimeSpan.FromHours((System.Double)Input.Units_Billed);
            timeActivityFrame.Original.HourlyRate = rate;
            // The packet carries the billed total directly, which need not equal units times rate.
            timeActivityFrame.Original.Total.Override = total_Price;
            timeActivityFrame.Original.Parent = PolymorphicIds.From(ParentSchema, ParentId);
            timeActivityFrame.Original.ArInvoice.Id = invoiceReference;
            timeActivityFrame.Original.TimeActivityTemplate.Id = templateId;
            timeActivityFrame.Original.User.Id = userId;
            
            // CreateIfValid's result is yielded as-is, and its type allows null.
            Frame<TimeActivityPacket>? timeActivityTransaction = timeActivityFrame.CreateIfValid();
            yield return timeActivityTransaction;
        }

        // Invoice-only, fee activity conversion
        if
        (
            isFeeActivity
            && ((ActivityEngineOption)Include_FeeActivity).Includes_Invoice(invoiceReference)
        )
        {
            Frame<FeeActivityPacket> feeActivityFrame = new();

            feeActivityFrame.Original.Id = id;
            feeActivityFrame.Original.Description = description_Extended;
            feeActivityFrame.Original.Date = date;
            feeActivityFrame.Original.Total.Override = total_Price;
            // Unlike time activities, fee activities keep billed units as a count at the given
            // rate instead of a duration.
            feeActivityFrame.Original.Unit.Rate = rate;
            feeActivityFrame.Original.Unit.Count = Input.Units_Billed;
            feeActivityFrame.Original.Parent = PolymorphicIds.From(ParentSchema, ParentId);
            feeActivityFrame.Original.ArInvoice.Id = invoiceReference;
            feeActivityFrame.Original.FeeActivityTemplate.Id = templateId;
            feeActivityFrame.Original.User.Id = userId;

            Frame<FeeActivityPacket>? feeActivityTransaction = feeActivityFrame.CreateIfValid();
            yield return feeActivityTransaction;
        }

        // Invoice-only, expense activity conversion
        if
        (
            isExpenseActivity
            && ((ActivityEngineOption)Include_ExpenseActivity).Includes_Invoice(invoiceReference)
        )
        {
            Frame<ExpenseActivityPacket> expenseActivityFrame = new();

            expenseActivityFrame.Original.Id = id;
            expenseActivityFrame.Original.Description = description_Extended;
            expenseActivityFrame.Original.Date = date;
            expenseActivityFrame.Original.Total.Override = total_Price;
            // The rate is the billed total and the count is one, so a total of 250 becomes 250 ×
            // 1. The legacy Rate field is not used for expenses.
            expenseActivityFrame.Original.Unit.Rate = total_Price;
            // Incontrast to time activities, expense activities are one-time fees.
            // Their rates include this charge integrated in, so the unit is one.
            expenseActivityFrame.Original.Unit.Count = System.Decimal.One;
            expenseActivityFrame.Original.Parent = PolymorphicIds.From(ParentSchema, ParentId);
            expenseActivityFrame.Original.ArInvoice.Id = invoiceReference;
            expenseActivityFrame.Original.ExpenseActivityTemplate.Id = templateId;
            expenseActivityFrame.Original.User.Id = userId;

            Frame<ExpenseActivityPacket>? expenseActivityTransaction = expenseActivityFrame.CreateIfValid();
            yield return expenseActivityTransaction;
        }

    }
}
