/*
 * Holds a calendar entry category as read back: an id, a title, an optional description and color,
 * and optional created and modified timestamps. The explicit IHasId<string>.Id member returns
 * CategoryId, and the debugger display adds Title after whatever the base builder holds. ToString,
 * PrintMembers, GetHashCode and Equals each cover the same six fields in the same order after
 * delegating to the base, and the copy constructor copies all six for with-expressions.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Because Id is an explicit interface member, it is reachable only through an IHasId&lt;string&gt;
/// reference. Two instances with the same CategoryId give the same Id even when their other fields
/// differ.
/// </summary>
public record CalendarEntryCategoryJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// The non-nullable strings start as null through default! and stay null until an initializer
    /// sets them, so code reading CategoryId or Title must not assume a value.
    /// </summary>
    private readonly string _categoryId = default!;
    private readonly string _title = default!;
    private readonly string? _description = default;
    private readonly string? _color = default;
    /// <summary>
    /// A null timestamp means no date is held. The nullable type keeps that case apart from a real
    /// DateTimeOffset value.
    /// </summary>
    private readonly DateTimeOffset? _dateCreated = default;
    private readonly DateTimeOffset? _dateModified = default;

    /// <summary>Initializes a new instance of the CalendarEntryCategoryJson class.</summary>
    public CalendarEntryCategoryJson()
    {
    }

    /// <summary>Copy constructor.</summary>
    protected CalendarEntryCategoryJson(CalendarEntryCategoryJson original)
        : base(original)
    {
        // A with-expression calls this constructor, so a field left out here would be reset to its
        // default in the copy.
        this._categoryId = original._categoryId;
        this._title = original._title;
        this._description = original._description;
        this._color = original._color;
        this._dateCreated = original._dateCreated;
        this._dateModified = original._dateModified;
    }

    /// <summary>Gets the CategoryId.</summary>
    public string CategoryId
    {
        get => this._categoryId;
        init => this._categoryId = value;
    }

    /// <summary>Gets the Title.</summary>
    public string Title
    {
        get => this._title;
        init => this._title = value;
    }

    /// <summary>Gets the Description.</summary>
    public string? Description
    {
        get => this._description;
        init => this._description = value;
    }

    /// <summary>Gets the Color.</summary>
    public string? Color
    {
        get => this._color;
        init => this._color = value;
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
        this.CategoryId;

    /// <summary>Returns the string representation of this instance.</summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(CalendarEntryCategoryJsonContext.CalendarEntryCategoryJson).Append(µ.OpenBrace);
        // PrintMembers always returns true here, so a space always comes before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>Generate a human-readable version of the record.</summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma and space are written only when the base printed members, so the text never
        // starts with a separator.
        if (base.PrintMembers(builder))
            builder.Append(µ.Comma).Append(µ.Space);
        builder.Append(CalendarEntryCategoryJsonContext.CategoryId).Append(µ.EqualSign).Append(this.CategoryId);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryJsonContext.Title).Append(µ.EqualSign).Append(this.Title);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryJsonContext.Description).Append(µ.EqualSign).Append(this.Description);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryJsonContext.Color).Append(µ.EqualSign).Append(this.Color);
        // ToString on an empty nullable returns an empty string, so a missing DateCreated shows as
        // nothing after the equal sign.
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryJsonContext.DateCreated).Append(µ.EqualSign).Append(this.DateCreated.ToString());
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryJsonContext.DateModified).Append(µ.EqualSign).Append(this.DateModified.ToString());
        return true;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    public override int GetHashCode()
    {
        // Overflow in the multiply-and-add steps wraps around instead of throwing, even when the
        // project is compiled with overflow checking.
        unchecked
        {
            int hashCode = base.GetHashCode();
            // EqualityComparer<string>.Default gives 0 for a null string, so an unset CategoryId
            // or Title still hashes. String hash codes are randomized per process in .NET, so the
            // result differs between runs and cannot be stored.
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._categoryId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this._title);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this._description);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this._color);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this._dateCreated);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this._dateModified);
            return hashCode;
        }
    }

    /// <summary>Equality check to determine if the passed instance is identical to this instance.</summary>
    public virtual bool Equals(CalendarEntryCategoryJson? other)
    {
        // The string comparers here are ordinal and case-sensitive, so ids that differ only in
        // case are unequal. The field comparisons are reached only after base.Equals(other)
        // returns true.
        return ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(this._categoryId, other._categoryId)
            && EqualityComparer<string>.Default.Equals(this._title, other._title)
            && EqualityComparer<string?>.Default.Equals(this._description, other._description)
            && EqualityComparer<string?>.Default.Equals(this._color, other._color)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(this._dateCreated, other._dateCreated)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(this._dateModified, other._dateModified));
    }

    /// <summary>Gets the actual instance type to support equality.</summary>
    protected override Type EqualityContract =>
        typeof(CalendarEntryCategoryJson);
}
