/*
 * Record holding the extra details of a field: an optional array of selectable item strings. It
 * derives from the non-generic JsonRecord, and equality and hashing cover that base first and then
 * SelectItems. ContactConfigJsonTabFieldSetField holds it in Details, prints it through this
 * ToString, and compares and hashes it through the Equals and GetHashCode here. There is no
 * debugger display override in this record.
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
public record ContactConfigJsonTabFieldSetFieldDetails : JsonRecord, IEquatable<ContactConfigJsonTabFieldSetFieldDetails>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="ContactConfigJson/ContactConfigJsonTabFieldSetFieldDetails.cs/Members[@name='SelectItems']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public ImmutableArray<string>? SelectItems { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSetFieldDetails"/>, override
    /// <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        // The escaped double brace writes one literal opening brace after the type name, so the
        // result nests cleanly inside a field's printed Details.
        Builder.Append($"{nameof(ContactConfigJsonTabFieldSetFieldDetails)} {{");
        if (this.PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify
    /// <see cref="ContactConfigJsonTabFieldSetFieldDetails"/>, override this
    /// method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base members print first, and a comma is added only when the base reports that it
        // wrote any.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        builder.Append($"{nameof(SelectItems)} = ");
        // Nullable ToString gives an empty string when SelectItems has no value, so a missing list
        // prints as an empty value.
        builder.Append(value: this.SelectItems.ToString());
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        var Hash = base.GetHashCode();
        // Starting from the base hash, one step multiplies by a fixed constant and adds the
        // array's hash. A null array contributes 0; otherwise ImmutableArray hashes by the
        // underlying array instance, so equal item lists in separate arrays can differ.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<ImmutableArray<String>?>.Default.GetHashCode(this.SelectItems);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(ContactConfigJsonTabFieldSetFieldDetails? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<ImmutableArray<String>?>.Default.Equals(this.SelectItems, other.SelectItems);
}
