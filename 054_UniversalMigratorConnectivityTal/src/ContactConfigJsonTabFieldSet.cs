/*
 * Record for one field set inside a tab: a title, a position, a deprecation flag and an optional
 * array of fields, each a ContactConfigJsonTabFieldSetField. It sits between ContactConfigJsonTab,
 * whose FieldSets holds these records, and the field records below it. Equality and hashing cover
 * the JsonRecord<long> members first and then Title, Position, IsDeprecated and Fields, in that
 * order. PrintMembers must list those same members. ToString places its output between the type
 * name and braces, and the debugger display adds Title to the base builder's output.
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
public record ContactConfigJsonTabFieldSet : JsonRecord<long>, IEquatable<ContactConfigJsonTabFieldSet>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSet.cs/Members[@name='Title']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Title { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSet.cs/Members[@name='Position']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public long Position { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSet.cs/Members[@name='IsDeprecated']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public bool IsDeprecated { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSet.cs/Members[@name='Fields']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public ImmutableArray<ContactConfigJsonTabFieldSetField>? Fields { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSet"/>, override this method
    /// instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSet"/>, override
    /// <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        // The escaped double brace yields one literal opening brace, so the output begins with the
        // type name and an opening brace.
        Builder.Append($"{nameof(ContactConfigJsonTabFieldSet)} {{");
        // PrintMembers is virtual, so the override below supplies the member list.
        if (PrintMembers(Builder))
        {
            // PrintMembers in this class always returns true, so this space is added before the
            // closing brace unless a derived override returns false.
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSet"/>, override this method
    /// instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base prints its own members first and returns true only if it wrote something, which
        // is when a comma is needed before Title.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        // Each member prints as Name = value in declaration order; appending a null string adds
        // nothing, so a null Title leaves only the label.
        builder.Append($"{nameof(Title)} = ");
        builder.Append(value: this.Title);
        builder.Append($", {nameof(Position)} = ");
        builder.Append(value: this.Position.ToString());
        builder.Append($", {nameof(IsDeprecated)} = ");
        // IsDeprecated formats as True or False; Position uses long.ToString.
        builder.Append(value: this.IsDeprecated.ToString());
        builder.Append($", {nameof(Fields)} = ");
        // Fields is a nullable array, and Nullable ToString returns an empty string when it has no
        // value, so a missing array prints as an empty value.
        builder.Append(value: this.Fields.ToString());
        // The true result tells callers that text was written, so ToString adds a space and a
        // derived PrintMembers adds a comma.
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        // Starting from the base hash brings in the inherited members, matching Equals, which
        // calls base.Equals before comparing these.
        var Hash = base.GetHashCode();
        // Each step multiplies the running hash by a fixed constant and adds the next member's
        // hash, so member order affects the result. Overflow wraps in the default unchecked
        // context, and a null Title contributes 0.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Title);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Position);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.IsDeprecated);
        // A null Fields contributes 0; otherwise ImmutableArray's hash follows the underlying
        // array instance rather than its contents, so two field sets with equal fields in
        // different arrays can hash and compare differently.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<ImmutableArray<ContactConfigJsonTabFieldSetField>?>.Default.GetHashCode(this.Fields);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(ContactConfigJsonTabFieldSet? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Title, other.Title) &&
        global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Position, other.Position) &&
        global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.IsDeprecated, other.IsDeprecated) &&
        global::System.Collections.Generic.EqualityComparer<ImmutableArray<ContactConfigJsonTabFieldSetField>?>.Default.Equals(this.Fields, other.Fields);
}
