/*
 * Holds a user's first and last name, a user GUID string and a nullable flag telling whether that
 * user is the current one, each set once through an init accessor. The debugger display lists
 * UserGuid as the id and passes the two names as data in one sequence through the
 * IEnumerable<string> cast. Equality and hashing cover all four fields after the JsonBase part.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

#pragma warning disable CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
public record ModifiedByJson : JsonBase, IEquatable<ModifiedByJson>
{
    // instance
    // private readonly fields
    private readonly string firstName;
    /// <summary>
    /// Null means the flag was absent; equality treats null, true and false as three distinct
    /// values.
    /// </summary>
    private readonly bool? isCurrentUser;
    private readonly string lastName;
    private readonly string userGuid;
    
    // constructors
    protected ModifiedByJson(ModifiedByJson original) : base(original)
    {
        firstName = original.firstName;
        isCurrentUser = original.isCurrentUser;
        lastName = original.lastName;
        userGuid = original.userGuid;
        
    }
    
    public ModifiedByJson() {}
    
    // properties
    protected override Type EqualityContract => typeof(ModifiedByJson);
    public string FirstName
    {
        get => firstName;
        init => firstName = value;
    }
    public bool? IsCurrentUser
    {
        get => isCurrentUser;
        init => isCurrentUser = value;
    }
    public string LastName
    {
        get => lastName;
        init => lastName = value;
    }
    public string UserGuid
    {
        get => userGuid;
        init => userGuid = value;
    }
    
    // methods
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserGuid).Data.Add((IEnumerable<string>)new[] { FirstName, LastName });
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(firstName)) * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(isCurrentUser)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(lastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(userGuid);
    /// <summary>
    /// If other is null, the ?. reads yield null rather than throwing, so the outcome then rests on
    /// the JsonBase comparison, which runs first.
    /// </summary>
    public virtual bool Equals(ModifiedByJson? other) => (ReferenceEquals(this, other)) || ((base.Equals((JsonBase)other)) && (EqualityComparer<string>.Default.Equals(firstName, other?.firstName)) && (EqualityComparer<bool?>.Default.Equals(isCurrentUser, other?.isCurrentUser)) && (EqualityComparer<string>.Default.Equals(lastName, other?.lastName)) && (EqualityComparer<string>.Default.Equals(userGuid, other?.userGuid)));
}
#pragma warning restore CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
