/*
 * Holds the attribute block of a case worker as an immutable record. Ten init-only properties each
 * write a readonly field, so values are fixed once an object initializer or a with expression
 * finishes. Equality, hashing and text output each start from the JsonRecord base result and then
 * walk the same ten members in declaration order. Adding a member therefore means updating the
 * field list, a property, PrintMembers, GetHashCode, Equals and the copy constructor together.
 */
#nullable enable

using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseWorkerJsonAttributes: JsonRecord, ICreated, IModified, IEquatable<CaseWorkerJsonAttributes>
{
    /// <summary>
    /// The string fields have no initializer, so an instance made with the parameterless
    /// constructor and no initializer holds null in each of them despite the non-nullable type.
    /// </summary>
    private readonly string firstName;
    private readonly string middleName;
    private readonly string lastName;
    private readonly string email;
    private readonly string phone;
    private readonly string phoneExt;
    private readonly bool isActive;
    private readonly ImmutableArray<string>? roles;
    private readonly DateTimeOffset? created;
    private readonly DateTimeOffset? modified;

    /// <summary>
    /// Record equality uses this value to keep instances of different record types apart even when
    /// their members match.
    /// </summary>
    protected override Type EqualityContract
    {
        get
        {
            return typeof (CaseWorkerJsonAttributes);
        }
    }
    public string FirstName
    {
        get
        {
            return this .firstName;
        }
        init
        {
            this .firstName = value;
        }
    }public string MiddleName
    {
        get
        {
            return this .middleName;
        }
        init
        {
            this .middleName = value;
        }
    }public string LastName
    {
        get
        {
            return this .lastName;
        }
        init
        {
            this .lastName = value;
        }
    }public string Email
    {
        get
        {
            return this .email;
        }
        init
        {
            this .email = value;
        }
    }public string Phone
    {
        get
        {
            return this .phone;
        }
        init
        {
            this .phone = value;
        }
    }public string PhoneExt
    {
        get
        {
            return this .phoneExt;
        }
        init
        {
            this .phoneExt = value;
        }
    }public bool Is_Active
    {
        get
        {
            return this .isActive;
        }
        init
        {
            this .isActive = value;
        }
    }public ImmutableArray<string>? Roles
    {
        get
        {
            return this .roles;
        }
        init
        {
            this .roles = value;
        }
    }public DateTimeOffset? Created
    {
        get
        {
            return this .created;
        }
        init
        {
            this .created = value;
        }
    }public DateTimeOffset? Modified
    {
        get
        {
            return this .modified;
        }
        init
        {
            this .modified = value;
        }
    }

    /// <summary>
    /// Produces text of the form CaseWorkerJsonAttributes { members }. Because PrintMembers here
    /// always returns true, a space is always written before the closing brace.
    /// </summary>
    public override string ToString()
    {
        global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
        stringBuilder.Append("CaseWorkerJsonAttributes");
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Base members come first, followed by a comma only when the base printed something. A null
    /// string member appends nothing after its " = ", since StringBuilder.Append of a null object
    /// adds no text.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("FirstName");
        builder.Append(" = ");
        builder.Append((object) this.FirstName);
        builder.Append(", ");
        builder.Append("MiddleName");
        builder.Append(" = ");
        builder.Append((object) this.MiddleName);
        builder.Append(", ");
        builder.Append("LastName");
        builder.Append(" = ");
        builder.Append((object) this.LastName);
        builder.Append(", ");
        builder.Append("Email");
        builder.Append(" = ");
        builder.Append((object) this.Email);
        builder.Append(", ");
        builder.Append("Phone");
        builder.Append(" = ");
        builder.Append((object) this.Phone);
        builder.Append(", ");
        builder.Append("PhoneExt");
        builder.Append(" = ");
        builder.Append((object) this.PhoneExt);
        builder.Append(", ");
        builder.Append("Is_Active");
        builder.Append(" = ");
        builder.Append(this.Is_Active.ToString());
        builder.Append(", ");
        builder.Append("Roles");
        builder.Append(" = ");
        // A null Roles, Created or Modified prints as empty text, because ToString on a nullable
        // with no value returns an empty string.
        builder.Append(this.Roles.ToString());
        builder.Append(", ");
        builder.Append("Created");
        builder.Append(" = ");
        // Timestamps are formatted by DateTimeOffset.ToString using the current culture.
        builder.Append(this.Created.ToString());
        builder.Append(", ");
        builder.Append("Modified");
        builder.Append(" = ");
        builder.Append(this.Modified.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash and, for each member in declaration order, multiplies the
        // running value by -1521134295 and adds that member's default-comparer hash. For example,
        // with a base hash of 0 and FirstName hashing to 7, the value after FirstName is 7, which
        // is multiplied again before MiddleName is added. Null strings and empty nullables
        // contribute 0.
        return (((((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.FirstName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.MiddleName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.LastName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Email)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Phone)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.PhoneExt)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.Is_Active)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(this.Roles)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Created)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified);
    }

    public virtual bool Equals(CaseWorkerJsonAttributes? other)
    {
        // The same reference skips every member comparison.
        if ((object) this == (object) other)
            return true;
        // The member checks below read other's properties, so they depend on this base comparison
        // returning false for a null other.
        if (!base.Equals((JsonRecord?) other))
            return false;
        // Checks stop at the first differing member. String comparison here is ordinal and
        // case-sensitive.
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.FirstName, other.FirstName))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.MiddleName, other.MiddleName))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.LastName, other.LastName))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Email, other.Email))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Phone, other.Phone))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.PhoneExt, other.PhoneExt))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.Is_Active, other.Is_Active))
            return false;
        // ImmutableArray equality compares the wrapped array reference rather than the role
        // strings, so two instances with equal roles in separate arrays are unequal.
        if (!global::System.Collections.Generic.EqualityComparer<ImmutableArray<string>?>.Default.Equals(this.Roles, other.Roles))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<DateTimeOffset?>.Default.Equals(this.Created, other.Created))
            return false;
        if (!global::System.Collections.Generic.EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified))
            return false;
        return true;
    }

    /// <summary>
    /// This is the copy constructor behind with expressions. It copies the base part first, then
    /// assigns each member through its init accessor, so the copy and the original share the same
    /// underlying roles array.
    /// </summary>
    protected CaseWorkerJsonAttributes(CaseWorkerJsonAttributes original)
        : base((JsonRecord) original)
    {
        this.FirstName = original.FirstName;
        this.MiddleName = original.MiddleName;
        this.LastName = original.LastName;
        this.Email = original.Email;
        this.Phone = original.Phone;
        this.PhoneExt = original.PhoneExt;
        this.Is_Active = original.Is_Active;
        this.Roles = original.Roles;
        this.Created = original.Created;
        this.Modified = original.Modified;
    }

    /// <summary>
    /// Leaves every member at its default: null strings, false Is_Active, and null Roles, Created
    /// and Modified.
    /// </summary>
    public CaseWorkerJsonAttributes()
    : base()
    {
    }
}
