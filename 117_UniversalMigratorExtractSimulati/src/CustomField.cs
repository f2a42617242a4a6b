using System;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A field on a matter's records, holding one value that can be of any type.
/// </summary>
public class CustomField
{
    /// <summary>The matter this field belongs to.</summary>
    public required Matter Matter { get; init; }

    /// <summary>The name of the field, as shown to the user.</summary>
    public required string Name { get; init; }

    /// <summary>The value, when the field holds text.</summary>
    public string? Text { get; set; }

    /// <summary>The value, when the field holds a number.</summary>
    public decimal? Amount { get; set; }

    /// <summary>The unit of the number, when there is one.</summary>
    public string? Unit { get; set; }

    /// <summary>The date, when the field holds a date.</summary>
    public DateTime? Date { get; set; }

    /// <summary>The person referred to, when the field holds one.</summary>
    public Person? Person { get; set; }

    /// <summary>The document referred to, when the field holds one.</summary>
    public DocumentFile? Document { get; set; }

    /// <summary>The work referred to, when the field holds some.</summary>
    public CalendarEvent? Work { get; set; }

    /// <summary>The value, shown to the user.</summary>
    public string Display
    {
        get
        {
            // The checks run in a fixed order and the first non-null value wins. Text hides
            // everything else, and Date is shown only when no person or document is set.
            if (Text is not null) return Text;
            // "0.##" gives at most two decimals and drops trailing zeros: 12.50 shows as "12.5",
            // and 3 with unit "kg" as "3 kg".
            if (Amount is { } amount) return Unit is null ? amount.ToString("0.##") : amount.ToString("0.##") + " " + Unit;
            if (Person is not null) return Person.FullName;
            if (Document is not null) return Document.Name;
            if (Date is { } date) return date.ToString("dd MMM yyyy");
            // Work is shown by its end date.
            if (Work is not null) return Work.TillDate.ToString("dd MMM yyyy");
            // A field with no value shows as an empty string.
            return "";
        }
    }
}
