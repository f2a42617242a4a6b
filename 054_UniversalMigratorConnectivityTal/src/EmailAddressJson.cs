using System;
using System.DisplayExtended;
using System.Linq;
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Connectivity.Tallerel;
/// <exclude />
/// <exclude-containing-type />
public record EmailAddressJson : JsonBase<long>, IEquatable<EmailAddressJson>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/EmailAddressJson.cs/Members[@name='OrgId']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public long OrgId { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/EmailAddressJson.cs/Members[@name='Address']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Address { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/EmailAddressJson.cs/Members[@name='Notes']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Notes { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/EmailAddressJson.cs/Members[@name='Label']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Label { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="EmailAddressJson"/>, override this
    /// method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Label).Data.Add(Address);

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="EmailAddressJson"/>, override
    /// <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        // Prints as "EmailAddressJson { OrgId = ..., Address = ... }". The space before the brace
        // is written only when members were printed.
        var Builder = new System.Text.StringBuilder();
        Builder.Append($"{nameof(EmailAddressJson)} {{");
        // PrintMembers is virtual, so the override below supplies the member list.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="EmailAddressJson"/>, override this
    /// method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The inherited members are printed first. A comma follows them only if the base wrote
        // anything.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        builder.Append($"{nameof(OrgId)} = ");
        builder.Append(value: this.OrgId.ToString());
        builder.Append($", {nameof(Address)} = ");
        // A null Address, Notes or Label appends nothing and shows as an empty value.
        builder.Append(value: this.Address);
        builder.Append($", {nameof(Notes)} = ");
        builder.Append(value: this.Notes);
        builder.Append($", {nameof(Label)} = ");
        builder.Append(value: this.Label);
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        // Each property is folded in the same order Equals compares them, keeping equal records'
        // hashes equal. The multiplication wraps rather than throwing.
        var Hash = base.GetHashCode();
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.OrgId);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Address);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Notes);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Label);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(EmailAddressJson? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.OrgId, other.OrgId) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Address, other.Address) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Notes, other.Notes) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Label, other.Label);
}
