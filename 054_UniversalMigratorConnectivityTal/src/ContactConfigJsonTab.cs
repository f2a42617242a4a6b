/*
 * Record holding one tab's data: a title, a position, a deprecation flag and an optional array of
 * field sets, each a ContactConfigJsonTabFieldSet. Equality and hashing start from the members
 * inherited from JsonRecord<long> and then take Title, Position, IsDeprecated and FieldSets in
 * that order. A member added here must go into Equals, GetHashCode and PrintMembers together, or
 * equal records could hash differently or print incompletely. ToString wraps the text from
 * PrintMembers in the type name and braces. The debugger display adds Title to whatever the base
 * builder already shows.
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
public record ContactConfigJsonTab : JsonRecord<long>, IEquatable<ContactConfigJsonTab>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTab.cs/Members[@name='Title']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Title { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTab.cs/Members[@name='Position']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public long Position { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTab.cs/Members[@name='IsDeprecated']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public bool IsDeprecated { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTab.cs/Members[@name='FieldSets']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public ImmutableArray<ContactConfigJsonTabFieldSet>? FieldSets { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="ContactConfigJsonTab"/>, override this
    /// method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="ContactConfigJsonTab"/>, override
    /// <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        // The doubled brace in the interpolated string is an escape and writes a single literal
        // opening brace after the type name.
        Builder.Append($"{nameof(ContactConfigJsonTab)} {{");
        // PrintMembers is virtual, so the override below supplies the member list.
        if (PrintMembers(Builder))
        {
            // This class's PrintMembers always returns true, so the space before the closing brace
            // is added here; it is left out only if a derived override reports that it wrote
            // nothing.
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="ContactConfigJsonTab"/>, override
    /// this method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base writes its members first and returns true only if it wrote any, which decides
        // whether a comma must separate them from Title.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        // Members print as Name = value in declaration order; a null Title makes
        // StringBuilder.Append add nothing, so the text runs straight on to the next comma.
        builder.Append($"{nameof(Title)} = ");
        builder.Append(value: this.Title);
        builder.Append($", {nameof(Position)} = ");
        builder.Append(value: this.Position.ToString());
        builder.Append($", {nameof(IsDeprecated)} = ");
        // A bool formats as True or False, so a deprecated tab prints IsDeprecated = True.
        builder.Append(value: this.IsDeprecated.ToString());
        builder.Append($", {nameof(FieldSets)} = ");
        // Nullable ToString returns an empty string when there is no value, so a missing FieldSets
        // array shows nothing after the equals sign.
        builder.Append(value: this.FieldSets.ToString());
        // Returning true tells ToString, or a derived PrintMembers, that text was written and a
        // space or separating comma is needed.
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        // Seeding with the base hash keeps the inherited members in the result, mirroring Equals,
        // which also checks base.Equals first.
        var Hash = base.GetHashCode();
        // Each step multiplies the running hash by a fixed constant and adds one member's hash, so
        // order matters and swapping values between members changes the result. The int arithmetic
        // is unchecked by default, so overflow wraps rather than throwing, and the default
        // comparer gives 0 for a null Title.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Title);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Position);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.IsDeprecated);
        // With no value the nullable comparer gives 0. With a value it uses ImmutableArray's own
        // hash, which follows the underlying array instance, not its elements, so two tabs holding
        // equal field sets in separate arrays can hash and compare differently.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<ImmutableArray<ContactConfigJsonTabFieldSet>?>.Default.GetHashCode(this.FieldSets);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(ContactConfigJsonTab? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Title, other.Title) &&
        global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Position, other.Position) &&
        global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.IsDeprecated, other.IsDeprecated) &&
        global::System.Collections.Generic.EqualityComparer<ImmutableArray<ContactConfigJsonTabFieldSet>?>.Default.Equals(this.FieldSets, other.FieldSets);
}
