/*
 * Record describing a contact's participation: a role string, a reference to a PersonJson by a
 * long key, a read-only flag, a section crumb and a field name. Its base takes a String type
 * argument, unlike the long used by the other records here. Equality and hashing cover the base
 * members first and then these five in declaration order, and PrintMembers lists the same five, so
 * any new member needs all three updated. The debugger display shows FieldName when it is not null
 * and falls back to Role otherwise.
 */
using System;
using System.DisplayExtended;
using System.Linq;
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Connectivity.Tallerel;
/// <exclude />
/// <exclude-containing-type />
public record MatterParticipatingContactJson : JsonBase<String>, IEquatable<MatterParticipatingContactJson>
{
    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/MatterParticipatingContactJson.cs/Members[@name='Role']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string Role { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/MatterParticipatingContactJson.cs/Members[@name='Person']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public IdReferenceJson<long, PersonJson> Person { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/MatterParticipatingContactJson.cs/Members[@name='Readonly']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public bool Readonly { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/MatterParticipatingContactJson.cs/Members[@name='SectionCrumb']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public SectionCrumbJson SectionCrumb { get; init; }

    /// <include
    ///     file="Documentation.xml"
    ///     path="DataTypes/MatterParticipatingContactJson.cs/Members[@name='FieldName']/Docs"/>
    /// <exclude />
    /// <exclude-containing-type />
    public string FieldName { get; init; }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="MatterParticipatingContactJson"/>,
    /// override this method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).If(this.FieldName != null, Then => Then.Data.Add(this.FieldName), Else => Else.Data.Add(this.Role));

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="MatterParticipatingContactJson"/>,
    /// override <see cref="PrintMembers"/> instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        // The escaped double brace writes a single literal opening brace after the type name.
        Builder.Append($"{nameof(MatterParticipatingContactJson)} {{");
        // PrintMembers is virtual, so the override below supplies the member list.
        if (PrintMembers(Builder))
        {
            // This class's PrintMembers always returns true, so a space goes before the closing
            // brace unless a derived override returns false.
            Builder.Append(' ');
        }
        ;
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <remarks>
    /// <para><strong>Implementation</strong></para>
    /// <para>If you need to modify <see cref="MatterParticipatingContactJson"/>,
    /// override this method instead.</para>
    /// </remarks>
    /// <exclude />
    /// <exclude-containing-type />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base writes its members first and returns true only if it wrote any, which is when a
        // comma is needed before Role.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        ;
        // Each member prints as Name = value in declaration order; a null Role, like a null
        // FieldName later, appends nothing after its label.
        builder.Append($"{nameof(Role)} = ");
        builder.Append(value: this.Role);
        builder.Append($", {nameof(Person)} = ");
        // Person and SectionCrumb are appended as they are, so their printed text comes from those
        // types rather than from this record.
        builder.Append(value: this.Person);
        builder.Append($", {nameof(Readonly)} = ");
        // Readonly formats as True or False.
        builder.Append(value: this.Readonly.ToString());
        builder.Append($", {nameof(SectionCrumb)} = ");
        builder.Append(value: this.SectionCrumb);
        builder.Append($", {nameof(FieldName)} = ");
        builder.Append(value: this.FieldName);
        // Returning true tells ToString, or a derived PrintMembers, that text was written, so a
        // space or separating comma follows.
        return true;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public override Int32 GetHashCode()
    {
        // Seeding with the base hash brings in the inherited members, matching Equals, which
        // checks base.Equals first.
        var Hash = base.GetHashCode();
        // Each step multiplies the running hash by a fixed constant and adds one member's hash, so
        // member order matters and values swapped between Role and FieldName change the result.
        // Overflow wraps in the default unchecked context, and a null string contributes 0.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.Role);
        // Person and SectionCrumb go through their default comparers, so their contribution
        // depends on those types' own GetHashCode, and they stay consistent with Equals only if
        // those types keep equal values hashing alike.
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<IdReferenceJson<long, PersonJson>>.Default.GetHashCode(this.Person);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.Readonly);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<SectionCrumbJson>.Default.GetHashCode(this.SectionCrumb);
        Hash = (Hash * -1521134295) + global::System.Collections.Generic.EqualityComparer<String>.Default.GetHashCode(this.FieldName);
        return Hash;
    }

    /// <exclude />
    /// <exclude-containing-type />
    public virtual Boolean Equals(MatterParticipatingContactJson? other) =>
        ((Object)this) == other ||
        base.Equals(other) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.Role, other.Role) &&
        global::System.Collections.Generic.EqualityComparer<IdReferenceJson<long, PersonJson>>.Default.Equals(this.Person, other.Person) &&
        global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.Readonly, other.Readonly) &&
        global::System.Collections.Generic.EqualityComparer<SectionCrumbJson>.Default.Equals(this.SectionCrumb, other.SectionCrumb) &&
        global::System.Collections.Generic.EqualityComparer<String>.Default.Equals(this.FieldName, other.FieldName);
}
