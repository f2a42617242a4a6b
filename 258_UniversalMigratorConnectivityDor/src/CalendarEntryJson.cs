/*
 * Holds a calendar entry as read back: title, description, location, event id, category id, owner,
 * and optional created and modified timestamps. The explicit IHasId<string>.Id member returns
 * EventId, and the debugger display adds Title after whatever the base builder holds. ToString,
 * PrintMembers, GetHashCode and Equals cover the same eight fields in the same order after
 * delegating to the base, and the copy constructor copies them all for with-expressions.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Id is an explicit interface member, so it is visible only through an IHasId&lt;string&gt;
/// reference. Entries that share an EventId share an Id even when their other fields differ.
/// </summary>
public record CalendarEntryJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// The strings marked with default! are declared non-nullable but are null until an initializer
    /// sets them, so Title, Location, EventId and CategoryId can still be null at run time.
    /// </summary>
    private readonly string _title = default!;
    /// <summary>
    /// Description and Owner are nullable, so null here means the value is absent rather than
    /// unset.
    /// </summary>
    private readonly string? _descrption = default;
    private readonly string _location = default!;
    private readonly string _eventId = default!;
    private readonly string _categoryId = default!;
    private readonly string? _owner = default;
    private readonly DateTimeOffset? _dateCreated = default;
    private readonly DateTimeOffset? _dateModified = default;

    /// <summary>Initializes a new instance of the CalendarEntryJson class.</summary>
    public CalendarEntryJson()
    {
    }

    /// <summary>Copy constructor.</summary>
    protected CalendarEntryJson(CalendarEntryJson original)
        : base(original)
    {
        // A with-expression copies through this constructor, so any new field has to be added here
        // too or the copy would get its default.
        this._title = original._title;
        this._descrption = original._descrption;
        this._location = original._location;
        this._eventId = original._eventId;
        this._categoryId = original._categoryId;
        this._owner = original._owner;
        this._dateCreated = original._dateCreated;
        this._dateModified = original._dateModified;
    }

    /// <summary>Gets the Title.</summary>
    public string Title
    {
        get => this._title;
        init => this._title = value;
    }

    /// <summary>Gets the Descrption.</summary>
    public string? Descrption
    {
        get => this._descrption;
        init => this._descrption = value;
    }

    /// <summary>Gets the Location.</summary>
    public string Location
    {
        get => this._location;
        init => this._location = value;
    }

    /// <summary>Gets the EventId.</summary>
    public string EventId
    {
        get => this._eventId;
        init => this._eventId = value;
    }

    /// <summary>Gets the CategoryId.</summary>
    public string CategoryId
    {
        get => this._categoryId;
        init => this._categoryId = value;
    }

    /// <summary>Gets the Owner.</summary>
    public string? Owner
    {
        get => this._owner;
        init => this._owner = value;
    }

    /// <summary>Gets the DateCreated.</summary>
    public DateTimeOffset? DateCreated
    {
        get => this._dateCreated;
        init => this._dateCreated = value;
    }

    /// <summary>Gets the DateModified.</summary>
    public DateTimeOffset? DateModified
    {
        get => this._dateModified;
        init => this._dateModified = value;
    }

    /// <summary>Gets the debugger display text used by the Visual Studio debugger.</summary> 
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Title);

    /// <summary>Gets a unique string based property or calculated value which serves as a unique identifier for the instance.</summary>
    string IHasId<string>.Id =>
        this.EventId;

    /// <summary>Returns the string representation of this instance.</summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(CalendarEntryJsonContext.CalendarEntryJson).Append(µ.OpenBrace);
        // PrintMembers always returns true, so a space is always written before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>Generate a human-readable version of the record.</summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only if the base printed members, which keeps a leading comma
        // out of the text.
        if (base.PrintMembers(builder))
            builder.Append(µ.Comma).Append(µ.Space);
        builder.Append(CalendarEntryJsonContext.Title).Append(µ.EqualSign).Append(this.Title);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.Descrption).Append(µ.EqualSign).Append(this.Descrption);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.Location).Append(µ.EqualSign).Append(this.Location);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.EventId).Append(µ.EqualSign).Append(this.EventId);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.CategoryId).Append(µ.EqualSign).Append(this.CategoryId);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.Owner).Append(µ.EqualSign).Append(this.Owner);
        // ToString on an empty nullable returns an empty string, so a missing DateCreated or
        // DateModified prints as nothing after the equal sign.
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.DateCreated).Append(µ.EqualSign).Append(this.DateCreated.ToString());
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryJsonContext.DateModified).Append(µ.EqualSign).Append(this.DateModified.ToString());
        return true;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    public override int GetHashCode()
    {
        // The block is unchecked, so the repeated multiply-and-add wraps on overflow instead of
        // throwing.
        unchecked
        {
            int hashCode = base.GetHashCode();
            // Each line is hash = hash * -1521134295 + fieldHash. A base hash of 1 and a title
            // hash of 2 give -1521134293. A null string contributes 0 through the default
            // comparer.
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._title);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this._descrption);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._location);
            // String hash codes are randomized per process in .NET, so the final value differs
            // between runs.
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._eventId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._categoryId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this._owner);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this._dateCreated);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this._dateModified);
            return hashCode;
        }
    }

    /// <summary>Equality check to determine if the passed instance is identical to this instance.</summary>
    public virtual bool Equals(CalendarEntryJson? other)
    {
        // Strings are compared ordinally and case-sensitively by the default comparer. The field
        // checks are reached only after base.Equals(other) returns true, so the fields of other
        // are read only once the base accepts it.
        return ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(this._title, other._title)
            && EqualityComparer<string?>.Default.Equals(this._descrption, other._descrption)
            && EqualityComparer<string>.Default.Equals(this._location, other._location)
            && EqualityComparer<string>.Default.Equals(this._eventId, other._eventId)
            && EqualityComparer<string>.Default.Equals(this._categoryId, other._categoryId)
            && EqualityComparer<string?>.Default.Equals(this._owner, other._owner)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(this._dateCreated, other._dateCreated)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(this._dateModified, other._dateModified));
    }

    /// <summary>Gets the actual instance type to support equality.</summary>
    protected override Type EqualityContract =>
        typeof(CalendarEntryJson);
}
