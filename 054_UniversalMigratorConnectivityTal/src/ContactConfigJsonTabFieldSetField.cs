/*
 * Record for one field inside a field set: a field type number, a selector, title and help text, a
 * position, a deprecation flag, optional details and an optional array of person type numbers.
 * Unlike the tab and field set records, it derives from IdRecord<long>, and equality and hashing
 * cover that base first, then the eight members here in declaration order. Details nests a
 * ContactConfigJsonTabFieldSetFieldDetails, whose own ToString, Equals and GetHashCode are reached
 * from this record's printing, equality and hashing. The debugger display adds HelpText, not
 * Title, to the base builder's output. Any new member must be added to Equals, GetHashCode and
 * PrintMembers together.
 */
using System;
using System.Collections.Immutable;
using System.DisplayExtended;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Tallerel;
/// <exclude />
/// <exclude-containing-type />
public record ContactConfigJsonTabFieldSetField : IdRecord<long>, IEquatable<ContactConfigJsonTabFieldSetField>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='FieldType']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public long FieldType { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='Selector']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Selector { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='Title']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Title { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='HelpText']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string HelpText { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='Position']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public long Position { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='IsDeprecated']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public bool IsDeprecated { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='Details']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public ContactConfigJsonTabFieldSetFieldDetails? Details { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetField.cs/Members[@name='PersonTypes']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public ImmutableArray<long>? PersonTypes { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSetField"/>, override this method
    /// instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(HelpText);

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSetField"/>, override
    /// <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        // The escaped double brace writes a single literal opening brace after the type name.
        Builder.Append($"{nameof(ContactConfigJsonTabFieldSetField)} {{");
        // Calling through this is still a virtual call, so a derived record's PrintMembers
        // override supplies the member list.
        if (this.PrintMembers(Builder))
        {
            // The override below always returns true, so the space before the closing brace is
            // added unless a derived override returns false.
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSetField"/>, override this method
    /// instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base writes its members first and returns true only if it wrote any; only then is a
        // comma needed before FieldType.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        // FieldType and Position are numbers formatted by long.ToString, so a field type of 4
        // prints as FieldType = 4.
        builder.Append($"{nameof(FieldType)} = ");
        builder.Append(value: this.FieldType.ToString());
        builder.Append($", {nameof(Selector)} = ");
        // Selector, Title and HelpText are appended as strings, and a null string appends nothing,
        // leaving only the label.
        builder.Append(value: this.Selector);
        builder.Append($", {nameof(Title)} = ");
        builder.Append(value: this.Title);
        builder.Append($", {nameof(HelpText)} = ");
        builder.Append(value: this.HelpText);
        builder.Append($", {nameof(Position)} = ");
        builder.Append(value: this.Position.ToString());
        builder.Append($", {nameof(IsDeprecated)} = ");
        // IsDeprecated formats as True or False.
        builder.Append(value: this.IsDeprecated.ToString());
        builder.Append($", {nameof(Details)} = ");
        // Details is a record class, so this resolves to StringBuilder.Append(object): null
        // appends nothing, and otherwise the nested record's ToString is inserted, e.g. Details =
        // ContactConfigJsonTabFieldSetFieldDetails { SelectItems = ... }.
        builder.Append(value: this.Details);
        builder.Append($", {nameof(PersonTypes)} = ");
        // Nullable ToString returns an empty string when PersonTypes has no value, so a missing
        // array prints as an empty value.
        builder.Append(value: this.PersonTypes.ToString());
        // Returning true tells ToString, or a derived PrintMembers, that text was written, so a
        // space or separating comma follows.
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        // Seeding with the base hash keeps the IdRecord<long> members in the result, matching
        // Equals, which checks base.Equals first.
        var Hash = base.GetHashCode();
        // Each step multiplies the running hash by a fixed constant and adds one member's hash, so
        // the order of members matters. The int arithmetic wraps on overflow in the default
        // unchecked context, and null strings contribute 0.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.FieldType);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Selector);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Title);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.HelpText);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Position);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.IsDeprecated);
        // Details implements IEquatable, so the default comparer calls its GetHashCode, which
        // hashes SelectItems; a null Details contributes 0.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<ContactConfigJsonTabFieldSetFieldDetails?>.Default.GetHashCode(this.Details);
        // A null PersonTypes contributes 0; otherwise ImmutableArray's hash follows the underlying
        // array instance, not its values, so equal type lists held in different arrays can hash
        // and compare differently.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<ImmutableArray<long>?>.Default.GetHashCode(this.PersonTypes);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(ContactConfigJsonTabFieldSetField? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.FieldType, other.FieldType) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Selector, other.Selector) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Title, other.Title) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.HelpText, other.HelpText) &&
        global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Position, other.Position) &&
        global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.IsDeprecated, other.IsDeprecated) &&
        global::System.Collections.Generic.EqualityComparer<ContactConfigJsonTabFieldSetFieldDetails?>.Default.Equals(this.Details, other.Details) &&
        global::System.Collections.Generic.EqualityComparer<ImmutableArray<long>?>.Default.Equals(this.PersonTypes, other.PersonTypes);
}
