/*
 * Holds one intake document file as an immutable record built on JsonBase. It carries a title, a
 * client link, a sent flag, a state, an optional due date, the submitting contact, the matter and
 * two timestamps. Printing, hashing, equality and copying are written out by hand, so each of them
 * lists the properties explicitly. Any property added here must also be added to PrintMembers,
 * GetHashCode, Equals and the copy constructor; otherwise copies lose it, or equal-looking records
 * hash or compare differently.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record IntakeDocumentFileJson
    : JsonBase,
        IEquatable<IntakeDocumentFileJson>
{
    public string Title
    {
        get;
        init;
    }

    public string Client_Url
    {
        get;
        init;
    }

    public bool Sent
    {
        get;
        init;
    }

    public IntakeDocumentFileJsonState State
    {
        get;
        init;
    }

    public DateTime? Due_Date_Iso
    {
        get;
        init;
    }

    public SlugJson<ContactJson> Contact_Sumbitter
    {
        get;
        init;
    }

    public SlugJson<MatterJson> Matter
    {
        get;
        init;
    }

    public DateTimeJson Created_At
    {
        get;
        init;
    }

    public DateTimeJson Update_At
    {
        get;
        init;
    }

    /// <summary>
    /// Writes the fixed type name and the braces, and lets PrintMembers fill them. The space before
    /// the closing brace is added only when PrintMembers reports that it wrote something, which
    /// this class's version always does.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(value: "IntakeDocumentFileJson");
        stringBuilder.Append(value: " { ");
        if (PrintMembers(builder: stringBuilder))
        {
            stringBuilder.Append(value: ' ');
        }
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Appends the base members first, with ", " after them only if the base wrote anything, then
    /// each property as "Name = value" in declaration order. Reference-typed values go through
    /// Append(object), so a null Title prints as "Title = " with nothing after it. Value types use
    /// ToString, so a missing Due_Date_Iso prints empty.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: "Title");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Title);
        builder.Append(value: ", ");
        builder.Append(value: "Client_Url");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Client_Url);
        builder.Append(value: ", ");
        builder.Append(value: "Sent");
        builder.Append(value: " = ");
        builder.Append(value: Sent.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "State");
        builder.Append(value: " = ");
        builder.Append(value: State.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Due_Date_Iso");
        builder.Append(value: " = ");
        builder.Append(value: Due_Date_Iso.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Contact_Sumbitter");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Contact_Sumbitter);
        builder.Append(value: ", ");
        builder.Append(value: "Matter");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Matter);
        builder.Append(value: ", ");
        builder.Append(value: "Created_At");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Created_At);
        builder.Append(value: ", ");
        builder.Append(value: "Update_At");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Update_At);
        return true;
    }

    /// <summary>
    /// Starts from the base hash and folds in one property hash per step: multiply the running
    /// total by -1521134295, then add the next hash. It uses the same properties in the same order
    /// as Equals, so records that compare equal also hash equal. For example, with base hash h and
    /// a Title hash t, the first step gives h * -1521134295 + t. A null property adds 0.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Title!)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Client_Url!)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(obj: Sent)) * -1521134295 + EqualityComparer<IntakeDocumentFileJsonState>.Default.GetHashCode(obj: State)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(obj: Due_Date_Iso)) * -1521134295 + EqualityComparer<SlugJson<ContactJson>?>.Default.GetHashCode(obj: Contact_Sumbitter!)) * -1521134295 + EqualityComparer<SlugJson<MatterJson>?>.Default.GetHashCode(obj: Matter!)) * -1521134295 + EqualityComparer<DateTimeJson?>.Default.GetHashCode(obj: Created_At!)) * -1521134295 + EqualityComparer<DateTimeJson?>.Default.GetHashCode(obj: Update_At!);
    }

    /// <summary>
    /// Returns true at once for the same instance. Otherwise the base comparison must succeed
    /// before any property is checked, and the checks stop at the first difference. Strings compare
    /// ordinally, and nested objects compare through their own Equals.
    /// </summary>
    public virtual bool Equals(IntakeDocumentFileJson? other)
    {
        return (object)this == other
            || (base.Equals(other: other)
                && EqualityComparer<string?>.Default.Equals(x: Title, y: other.Title)
                && EqualityComparer<string?>.Default.Equals(x: Client_Url, y: other.Client_Url)
                && EqualityComparer<bool>.Default.Equals(x: Sent, y: other.Sent)
                && EqualityComparer<IntakeDocumentFileJsonState>.Default.Equals(x: State, y: other.State)
                && EqualityComparer<DateTime?>.Default.Equals(x: Due_Date_Iso, y: other.Due_Date_Iso)
                && EqualityComparer<SlugJson<ContactJson>?>.Default.Equals(x: Contact_Sumbitter, y: other.Contact_Sumbitter)
                && EqualityComparer<SlugJson<MatterJson>?>.Default.Equals(x: Matter, y: other.Matter)
                && EqualityComparer<DateTimeJson?>.Default.Equals(x: Created_At, y: other.Created_At)
                && EqualityComparer<DateTimeJson?>.Default.Equals(x: Update_At, y: other.Update_At));
    }

    /// <summary>
    /// Copy constructor used by with expressions. Each property is assigned from the original, so
    /// the clone shares the same contact, matter and timestamp objects.
    /// </summary>
    protected IntakeDocumentFileJson(IntakeDocumentFileJson original)
        : base(original: original)
    {
        Title = original.Title;
        Client_Url = original.Client_Url;
        Sent = original.Sent;
        State = original.State;
        Due_Date_Iso = original.Due_Date_Iso;
        Contact_Sumbitter = original.Contact_Sumbitter;
        Matter = original.Matter;
        Created_At = original.Created_At;
        Update_At = original.Update_At;
    }

    /// <summary>
    /// Leaves every property at its default (null, false or the zero enum value) until an object
    /// initializer sets it.
    /// </summary>
    public IntakeDocumentFileJson()
    {
        
    }
}
