/*
 * Collects the optional values for a calendar entry (title, description, location, start and end
 * times, case, category and owner) and turns them into dynamic content for the serializer.
 * GetNextContent starts from the base content and chains one AddCustom per field, each with the
 * same field set and its own context key. PrintMembers extends the base text with the eight
 * fields, and ToString wraps it in a named block. GetHashCode and Equals extend the base results
 * over the same eight fields, so the copy constructor and these members must be kept in step when
 * a field changes.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CalendarEntryCommand : JsonCommandBase
{
    /// <summary>
    /// Every field starts as a new Optional and is readonly, so it can change only during
    /// construction, object initialization or a with-expression.
    /// </summary>
    private readonly Optional<string> _title = new();
    private readonly Optional<string> _description = new();
    private readonly Optional<string> _location = new();
    /// <summary>
    /// The start and end are held as DateTime inside Optional, so no offset travels with them.
    /// </summary>
    private readonly Optional<DateTime> _startDateTime = new();
    private readonly Optional<DateTime> _endDateTime = new();
    private readonly Optional<string> _caseId = new();
    private readonly Optional<string> _categoryId = new();
    private readonly Optional<string> _owner = new();

    /// <summary>Initializes a new instance of the CalendarEntryCommand class.</summary>
    public CalendarEntryCommand()
    {
    }

    /// <summary>Copy constructor.</summary>
    protected CalendarEntryCommand(CalendarEntryCommand original)
        : base(original)
    {
        // A with-expression copies through this constructor, so each of the eight fields must be
        // listed here or the copy would get a new Optional instead.
        this._title = original._title;
        this._description = original._description;
        this._location = original._location;
        this._startDateTime = original._startDateTime;
        this._endDateTime = original._endDateTime;
        this._caseId = original._caseId;
        this._categoryId = original._categoryId;
        this._owner = original._owner;
    }

    /// <summary>Gets the Title.</summary>
    public Optional<string> Title
    {
        get => this._title;
        init => this._title = value;
    }

    /// <summary>Gets the Description.</summary>
    public Optional<string> Description
    {
        get => this._description;
        init => this._description = value;
    }

    /// <summary>Gets the Location.</summary>
    public Optional<string> Location
    {
        get => this._location;
        init => this._location = value;
    }

    /// <summary>Gets the StartDateTime.</summary>
    public Optional<DateTime> StartDateTime
    {
        get => this._startDateTime;
        init => this._startDateTime = value;
    }

    /// <summary>Gets the EndDateTime.</summary>
    public Optional<DateTime> EndDateTime
    {
        get => this._endDateTime;
        init => this._endDateTime = value;
    }

    /// <summary>Gets the CaseId.</summary>
    public Optional<string> CaseId
    {
        get => this._caseId;
        init => this._caseId = value;
    }

    /// <summary>Gets the CategoryId.</summary>
    public Optional<string> CategoryId
    {
        get => this._categoryId;
        init => this._categoryId = value;
    }

    /// <summary>Gets the Owner.</summary>
    public Optional<string> Owner
    {
        get => this._owner;
        init => this._owner = value;
    }

    /// <summary>Method invoked by serializer to obtain item to serialize.</summary>
    protected override ExpandoObject GetNextContent()
    {
        // One field set serves all eight AddCustom calls, so every value is checked against the
        // same collection.
        ImmutableHashSet<string> set = JsonFields.CalendarEntryJson;
        // The base content is built first and each AddCustom returns the object the next call
        // extends, so the calendar fields are added in the listed order after the base entries.
        return base.GetNextContent()
            .AddCustom(this._title, set, CalendarEntryCommandJsonContext.TitlePersistentData)
            .AddCustom(this._description, set, CalendarEntryCommandJsonContext.DescriptionPersistentData)
            .AddCustom(this._location, set, CalendarEntryCommandJsonContext.LocationPersistentData)
            .AddCustom(this._startDateTime, set, CalendarEntryCommandJsonContext.StartDateTimePersistentData)
            .AddCustom(this._endDateTime, set, CalendarEntryCommandJsonContext.EndDateTimePersistentData)
            .AddCustom(this._caseId, set, CalendarEntryCommandJsonContext.CaseIdPersistentData)
            .AddCustom(this._categoryId, set, CalendarEntryCommandJsonContext.CategoryIdPersistentData)
            .AddCustom(this._owner, set, CalendarEntryCommandJsonContext.OwnerPersistentData);
    }

    /// <summary>Returns the string representation of this instance.</summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(CalendarEntryCommandJsonContext.CalendarEntryCommand).Append(µ.OpenBrace);
        // PrintMembers always returns true, so a space is always written before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>Generate a human-readable version of the record.</summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma and space are added only when the base wrote members, so the own members never
        // start with a separator.
        if (base.PrintMembers(builder))
            builder.Append(µ.Comma).Append(µ.Space);
        builder.Append(CalendarEntryCommandJsonContext.Title).Append(µ.EqualSign).Append(this.Title);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.Description).Append(µ.EqualSign).Append(this.Description);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.Location).Append(µ.EqualSign).Append(this.Location);
        // Each Optional is appended as an object, so the text for a date comes from the ToString
        // of Optional<DateTime>.
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.StartDateTime).Append(µ.EqualSign).Append(this.StartDateTime);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.EndDateTime).Append(µ.EqualSign).Append(this.EndDateTime);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.CaseId).Append(µ.EqualSign).Append(this.CaseId);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.CategoryId).Append(µ.EqualSign).Append(this.CategoryId);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCommandJsonContext.Owner).Append(µ.EqualSign).Append(this.Owner);
        // Returning true tells ToString that members were printed, so it adds the trailing space.
        return true;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    public override int GetHashCode()
    {
        // The block is unchecked, so values past the int range wrap around instead of raising an
        // OverflowException in a checked build.
        unchecked
        {
            int hashCode = base.GetHashCode();
            // Each step is hash = hash * -1521134295 + fieldHash. With a base hash of 1 and a
            // title hash of 2, this gives -1521134293; the next multiply overflows and wraps.
            // Swapping two lines changes the result, because each field hash is scaled by how many
            // steps follow it.
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._title);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._description);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._location);
            // The date fields use the Optional<DateTime> comparer, while the rest use
            // Optional<string>.
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<DateTime>>.Default.GetHashCode(this._startDateTime);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<DateTime>>.Default.GetHashCode(this._endDateTime);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._caseId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._categoryId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._owner);
            return hashCode;
        }
    }

    /// <summary>Equality check to determine if the passed instance is identical to this instance.</summary>
    public virtual bool Equals(CalendarEntryCommand? other)
    {
        // Reference equality returns true at once. Otherwise the eight fields are compared, but
        // only after base.Equals(other) is true, so other is dereferenced only once the base
        // accepts it.
        return ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<Optional<string>>.Default.Equals(this._title, other._title)
            && EqualityComparer<Optional<string>>.Default.Equals(this._description, other._description)
            && EqualityComparer<Optional<string>>.Default.Equals(this._location, other._location)
            && EqualityComparer<Optional<DateTime>>.Default.Equals(this._startDateTime, other._startDateTime)
            && EqualityComparer<Optional<DateTime>>.Default.Equals(this._endDateTime, other._endDateTime)
            && EqualityComparer<Optional<string>>.Default.Equals(this._caseId, other._caseId)
            && EqualityComparer<Optional<string>>.Default.Equals(this._categoryId, other._categoryId)
            && EqualityComparer<Optional<string>>.Default.Equals(this._owner, other._owner));
    }

    /// <summary>Gets the actual instance type to support equality.</summary>
    protected override Type EqualityContract =>
        typeof(CalendarEntryCommand);
}
