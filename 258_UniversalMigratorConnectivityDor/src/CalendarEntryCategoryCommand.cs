/*
 * Holds the optional title, description and color sent for a calendar entry category and turns
 * them into dynamic content for the serializer. GetNextContent starts from the base content and
 * chains one AddCustom call per field, each given the same field set and its own context key.
 * PrintMembers, GetHashCode and Equals first delegate to the base and then cover the same three
 * fields, so a new field must be added to every one of them and to the copy constructor.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CalendarEntryCategoryCommand : JsonCommandBase
{
    /// <summary>
    /// Each field starts as a new Optional and is readonly, so it can change only in a constructor
    /// or an init accessor, such as during object initialization or a with-expression.
    /// </summary>
    private readonly Optional<string> _title = new();
    private readonly Optional<string> _description = new();
    private readonly Optional<string> _color = new();

    /// <summary>Initializes a new instance of the CalendarEntryCategoryCommand class.</summary>
    public CalendarEntryCategoryCommand()
    {
    }

    /// <summary>Copy constructor.</summary>
    protected CalendarEntryCategoryCommand(CalendarEntryCategoryCommand original)
        : base(original)
    {
        // A with-expression calls this constructor, so a field left out here would come back as a
        // new Optional in the copy.
        this._title = original._title;
        this._description = original._description;
        this._color = original._color;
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

    /// <summary>Gets the Color.</summary>
    public Optional<string> Color
    {
        get => this._color;
        init => this._color = value;
    }

    /// <summary>Method invoked by serializer to obtain item to serialize.</summary>
    protected override ExpandoObject GetNextContent()
    {
        // One field set is shared by all three AddCustom calls, so every value is checked against
        // the same collection.
        ImmutableHashSet<string> set = JsonFields.CalendarEntryCategoryJson;
        // The base content is built first and each AddCustom returns the object the next call
        // works on, so these three entries are added after whatever the base put there.
        return base.GetNextContent()
            .AddCustom(this._title, set, CalendarEntryCategoryCommandJsonContext.TitlePersistentData)
            .AddCustom(this._description, set, CalendarEntryCategoryCommandJsonContext.DescriptionPersistentData)
            .AddCustom(this._color, set, CalendarEntryCategoryCommandJsonContext.ColorPersistentData);
    }

    /// <summary>Returns the string representation of this instance.</summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(CalendarEntryCategoryCommandJsonContext.CalendarEntryCategoryCommand).Append(µ.OpenBrace);
        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>Generate a human-readable version of the record.</summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator is written only when the base printed something, so the text never starts
        // with a comma.
        if (base.PrintMembers(builder))
            builder.Append(µ.Comma).Append(µ.Space);
        builder.Append(CalendarEntryCategoryCommandJsonContext.Title).Append(µ.EqualSign).Append(this.Title);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryCommandJsonContext.Description).Append(µ.EqualSign).Append(this.Description);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryCategoryCommandJsonContext.Color).Append(µ.EqualSign).Append(this.Color);
        return true;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = base.GetHashCode();
            // Each step multiplies the running hash by -1521134295 and adds one field hash. For a
            // base hash of 1 and a title hash of 2, the result is -1521134293; later products pass
            // the int range and wrap instead of throwing, because the block is unchecked.
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._title);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._description);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._color);
            return hashCode;
        }
    }

    /// <summary>Equality check to determine if the passed instance is identical to this instance.</summary>
    public virtual bool Equals(CalendarEntryCategoryCommand? other)
    {
        // The field comparisons run only after base.Equals(other) returns true, so the fields of
        // other are read only when the base accepts it.
        return ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<Optional<string>>.Default.Equals(this._title, other._title)
            && EqualityComparer<Optional<string>>.Default.Equals(this._description, other._description)
            && EqualityComparer<Optional<string>>.Default.Equals(this._color, other._color));
    }

    /// <summary>Gets the actual instance type to support equality.</summary>
    protected override Type EqualityContract =>
        typeof(CalendarEntryCategoryCommand);
}
