/*
 * Three immutable records hold the details of one user: a person with name, contact, status,
 * aspect names and a free-form property map, plus nested company and capabilities records. Each
 * record overrides its own ToString, PrintMembers, GetHashCode, typed Equals and copy constructor,
 * and each of these calls the base record's version first and then handles its own members in a
 * fixed order. Adding or removing a property therefore means editing all five places alike, or
 * equality, hashing, printing and `with` copies drift apart. The debugger display methods add a
 * few chosen fields to the builder the base returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Alfresco;

/// The response contains details of the Alfresco user.
public record PersonJson : JsonBase {
    /// <summary>
    /// Every text field is nullable, so a value that was never set stays null and prints as an
    /// empty string in ToString.
    /// </summary>
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    public string? DisplayName { get; init; }
    public string? Description { get; init; }
    public string? AvatarId { get; init; }
    public string? Email { get; init; }
    public string? SkypeId { get; init; }
    public string? GoogleId { get; init; }
    public string? InstantMessageId { get; init; }
    public string? JobTitle { get; init; }
    public string? Location { get; init; }
    public string? Mobile { get; init; }
    public string? Telephone { get; init; }
    public DateTimeOffset? StatusUpdatedAt { get; init; }
    public string? UserStatus { get; init; }
    /// <summary>
    /// The initializer matches the bool default, so a person with no value set reads as disabled,
    /// the same as one explicitly set to false.
    /// </summary>
    public bool Enabled { get; init; } = false;
    /// <summary>
    /// A nullable struct: null means no array was set at all, which differs from an empty array;
    /// Nullable's ToString yields an empty string when null.
    /// </summary>
    public ImmutableArray<string>? AspectNames { get; init; }
    /// <summary>
    /// ImmutableDictionary does not override Equals, so Equals and GetHashCode compare this map by
    /// reference: two persons holding separate maps with the same entries are unequal.
    /// </summary>
    public ImmutableDictionary<string, object>? Properties { get; init; }
    public UserJson_Company? Company { get; init; }
    public UserJson_Capabilities? Capabilities { get; init; }

    /// <summary>
    /// Adds Email to the Data part and DisplayName to the Postfix part of whatever builder the base
    /// display returns.
    /// </summary>
    override public DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
        base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Email ).Postfix.Add( this.DisplayName );

    #region Stringer
    /// <summary>
    /// Wraps the member list in braces: for example a person with only FirstName set gives
    /// "PersonJson { FirstName = Ann, LastName = , ... }", with any base members printed before
    /// FirstName.
    /// </summary>
    override public string ToString() {
        var f = new System.Text.StringBuilder();
        f.Append( $"{nameof(PersonJson)} {{" );
        // PrintMembers here always returns true, so the space before the closing brace is always
        // added.
        if ( this.PrintMembers( f ) ) { f.Append( ' ' ); }
        f.Append( '}' );
        return f.ToString();
    }
    protected override Boolean PrintMembers( System.Text.StringBuilder builder ) {
        // The comma goes in only when the base reported that it printed something, so the list
        // never starts with a stray separator.
        if ( base.PrintMembers( builder ) ) { builder.Append( ", " ); }
        builder.Append( $"FirstName = {this.FirstName}" );
        builder.Append( $", {nameof(LastName)} = {this.LastName}" );
        builder.Append( $", {nameof(DisplayName)} = {this.DisplayName}" );
        builder.Append( $", {nameof(Description)} = {this.Description}" );
        builder.Append( $", {nameof(AvatarId)} = {this.AvatarId}" );
        builder.Append( $", {nameof(Email)} = {this.Email}" );
        builder.Append( $", {nameof(SkypeId)} = {this.SkypeId}" );
        builder.Append( $", {nameof(GoogleId)} = {this.GoogleId}" );
        builder.Append( $", {nameof(InstantMessageId)} = {this.InstantMessageId}" );
        builder.Append( $", {nameof(JobTitle)} = {this.JobTitle}" );
        builder.Append( $", {nameof(Location)} = {this.Location}" );
        builder.Append( $", {nameof(Mobile)} = {this.Mobile}" );
        builder.Append( $", {nameof(Telephone)} = {this.Telephone}" );
        // Nullable ToString gives an empty string when no timestamp is set instead of throwing.
        builder.Append( $", {nameof(StatusUpdatedAt)} = {this.StatusUpdatedAt.ToString()}" );
        builder.Append( $", {nameof(UserStatus)} = {this.UserStatus}" );
        builder.Append( $", {nameof(Enabled)} = {this.Enabled.ToString()}" );
        builder.Append( $", {nameof(AspectNames)} = {this.AspectNames.ToString()}" );
        builder.Append( $", {nameof(Properties)} = {this.Properties}" );
        // Nested records are printed through their own ToString, so their full brace form appears
        // inline here.
        builder.Append( $", {nameof(Company)} = {this.Company}" );
        builder.Append( $", {nameof(Capabilities)} = {this.Capabilities}" );
        return true;
    }
    #endregion Stringer

    #region Equality
    /// <summary>
    /// Starts from the base hash, then for each member in declaration order multiplies the running
    /// value by -1521134295 and adds that member's hash: with members a and b, h = ((base * k) +
    /// ha) * k + hb. Products that overflow Int32 wrap in an unchecked context. The member list
    /// must stay the same as in Equals, so equal records always hash alike.
    /// </summary>
    override public Int32 GetHashCode() =>
        ( (
            ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( base.GetHashCode() * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.FirstName ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.LastName ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.DisplayName ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Description ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.AvatarId ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Email ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.SkypeId ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.GoogleId ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.InstantMessageId ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.JobTitle ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Location ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Mobile ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Telephone ) ) * -1521134295 )
            + EqualityComparer<DateTimeOffset?>.Default.GetHashCode( this.StatusUpdatedAt ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.UserStatus ) ) * -1521134295 )
            + EqualityComparer<Boolean>.Default.GetHashCode( this.Enabled ) ) * -1521134295 )
            + EqualityComparer<ImmutableArray<String>?>.Default.GetHashCode( this.AspectNames ) ) * -1521134295 )
            + EqualityComparer<ImmutableDictionary<String, Object?>?>.Default.GetHashCode( this.Properties ) ) * -1521134295 )
            + EqualityComparer<UserJson_Company?>.Default.GetHashCode( this.Company ) ) * -1521134295 )
            + EqualityComparer<UserJson_Capabilities?>.Default.GetHashCode( this.Capabilities );
    /// <summary>
    /// The reference check returns true at once for the same instance. Otherwise base.Equals runs
    /// first, and the member comparisons after it read other's properties, so they depend on
    /// base.Equals having returned false for a null other. Comparisons stop at the first differing
    /// member.
    /// </summary>
    virtual public Boolean Equals( PersonJson? other ) =>
        ( object.ReferenceEquals( this, other ) || (
            ( base.Equals( other ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.FirstName, other.FirstName ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.LastName, other.LastName ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.DisplayName, other.DisplayName ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Description, other.Description ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.AvatarId, other.AvatarId ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Email, other.Email ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.SkypeId, other.SkypeId ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.GoogleId, other.GoogleId ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.InstantMessageId, other.InstantMessageId ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.JobTitle, other.JobTitle ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Location, other.Location ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Mobile, other.Mobile ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Telephone, other.Telephone ) )
        &&  ( EqualityComparer<DateTimeOffset?>.Default.Equals( this.StatusUpdatedAt, other.StatusUpdatedAt ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.UserStatus, other.UserStatus ) )
        &&  ( EqualityComparer<Boolean>.Default.Equals( this.Enabled, other.Enabled ) )
        &&  ( EqualityComparer<ImmutableArray<String>?>.Default.Equals( this.AspectNames, other.AspectNames ) )
        &&  ( EqualityComparer<ImmutableDictionary<String, Object?>?>.Default.Equals( this.Properties, other.Properties ) )
        &&  ( EqualityComparer<UserJson_Company?>.Default.Equals( this.Company, other.Company ) )
        &&  ( EqualityComparer<UserJson_Capabilities?>.Default.Equals( this.Capabilities, other.Capabilities ) )
        ) );

    /// <summary>
    /// Used by `with` expressions to copy before the new values are applied. Assignments copy
    /// references, so the copy and the original share the same Properties map and the same Company
    /// and Capabilities instances.
    /// </summary>
    protected PersonJson( PersonJson original ) : base( original ) {
        this.FirstName = original.FirstName;
        this.LastName = original.LastName;
        this.DisplayName = original.DisplayName;
        this.Description = original.Description;
        this.AvatarId = original.AvatarId;
        this.Email = original.Email;
        this.SkypeId = original.SkypeId;
        this.GoogleId = original.GoogleId;
        this.InstantMessageId = original.InstantMessageId;
        this.JobTitle = original.JobTitle;
        this.Location = original.Location;
        this.Mobile = original.Mobile;
        this.Telephone = original.Telephone;
        this.StatusUpdatedAt = original.StatusUpdatedAt;
        this.UserStatus = original.UserStatus;
        this.Enabled = original.Enabled;
        this.AspectNames = original.AspectNames;
        this.Properties = original.Properties;
        this.Company = original.Company;
        this.Capabilities = original.Capabilities;
    }
    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so it is restated for
    /// object initializers and for code that creates instances with no arguments.
    /// </summary>
    public PersonJson() { }
    #endregion Equality
}

/// <summary>
/// Holds the organization details attached to a person; it derives from JsonRecord rather than
/// JsonBase, so its base members differ from the person's.
/// </summary>
public record UserJson_Company : JsonRecord {
    public String? Organization { get; init; }
    public String? Address1 { get; init; }
    public String? Address2 { get; init; }
    public String? Address3 { get; init; }
    public String? PostCode { get; init; }
    public String? Telephone { get; init; }
    public String? Fax { get; init; }
    public String? Email { get; init; }

    /// <summary>
    /// Only Organization is added to the debugger display; the address and contact fields appear
    /// only through ToString.
    /// </summary>
    override public DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
        base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Organization );

    #region Stringer
    /// <summary>
    /// Same brace wrapping as the person record, headed by "UserJson_Company".
    /// </summary>
    override public string ToString() {
        var f = new System.Text.StringBuilder();
        f.Append( $"{nameof(UserJson_Company)} {{" );
        if ( this.PrintMembers( f ) ) { f.Append( ' ' ); }
        f.Append( '}' );
        return f.ToString();
    }
    /// <summary>
    /// Always returns true; members print in the same order that Equals and GetHashCode use.
    /// </summary>
    protected override Boolean PrintMembers( System.Text.StringBuilder builder ) {
        if ( base.PrintMembers( builder ) ) { builder.Append( ", " ); }
        builder.Append( $"{nameof(Organization)} = {this.Organization}" );
        builder.Append( $", {nameof(Address1)} = {this.Address1}" );
        builder.Append( $", {nameof(Address2)} = {this.Address2}" );
        builder.Append( $", {nameof(Address3)} = {this.Address3}" );
        builder.Append( $", {nameof(PostCode)} = {this.PostCode}" );
        builder.Append( $", {nameof(Telephone)} = {this.Telephone}" );
        builder.Append( $", {nameof(Fax)} = {this.Fax}" );
        builder.Append( $", {nameof(Email)} = {this.Email}" );
        return true;
    }
    #endregion Stringer

    #region Equality
    /// <summary>
    /// Same multiply-and-add scheme as the person hash, seeded with the base hash and run over the
    /// eight fields in declaration order.
    /// </summary>
    override public Int32 GetHashCode() =>
        ( (
            ( ( ( ( ( ( ( ( ( ( ( ( ( base.GetHashCode() * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Organization ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Address1 ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Address2 ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Address3 ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.PostCode ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Telephone ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Fax ) ) * -1521134295 )
            + EqualityComparer<String?>.Default.GetHashCode( this.Email );
    /// <summary>
    /// Short-circuits on the same instance, then on base.Equals, then field by field; the field
    /// reads on other rely on base.Equals rejecting null first.
    /// </summary>
    virtual public Boolean Equals( UserJson_Company? other ) =>
        ( object.ReferenceEquals( this, other ) || (
            ( base.Equals( other ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Organization, other.Organization ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Address1, other.Address1 ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Address2, other.Address2 ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Address3, other.Address3 ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.PostCode, other.PostCode ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Telephone, other.Telephone ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Fax, other.Fax ) )
        &&  ( EqualityComparer<String?>.Default.Equals( this.Email, other.Email ) ) )
        );

    /// <summary>
    /// Copies every field from the original for `with` expressions; all fields are strings, so the
    /// copy shares those string instances.
    /// </summary>
    protected UserJson_Company( UserJson_Company original ) : base( original ) {
        this.Organization = original.Organization;
        this.Address1 = original.Address1;
        this.Address2 = original.Address2;
        this.Address3 = original.Address3;
        this.PostCode = original.PostCode;
        this.Telephone = original.Telephone;
        this.Fax = original.Fax;
        this.Email = original.Email;
    }
    /// <summary>
    /// Restated because the copy constructor suppresses the implicit parameterless one.
    /// </summary>
    public UserJson_Company() { }
    #endregion Equality
}

/// <summary>
/// Three flags describing what the user may do; all default to false when not set.
/// </summary>
public record UserJson_Capabilities : JsonRecord {
    public Boolean IsAdmin { get; init; }
    public Boolean IsGuest { get; init; }
    public Boolean IsMutable { get; init; }

    /// <summary>
    /// Each If adds its flag only when true, so an ordinary user shows just the base display, an
    /// admin guest shows both flags, and IsMutable never appears here.
    /// </summary>
    override public DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
        base.GetDebuggerDisplayBuilder( Builder )
        .If( this.IsAdmin, x => x.Data.AddExpression( this.IsAdmin, nameof(IsAdmin) ) )
        .If( this.IsGuest, x => x.Data.AddExpression( this.IsGuest, nameof(IsGuest) ) );

    #region Stringer
    /// <summary>
    /// Prints, for example, "UserJson_Capabilities { IsAdmin = False, IsGuest = False, IsMutable =
    /// True }" when the base adds nothing.
    /// </summary>
    override public string ToString() {
        var f = new System.Text.StringBuilder();
        f.Append( $"{nameof(UserJson_Capabilities)} {{" );
        if ( this.PrintMembers( f ) ) { f.Append( ' ' ); }
        f.Append( '}' );
        return f.ToString();
    }
    /// <summary>
    /// Unlike the debugger display, all three flags are printed whatever their values.
    /// </summary>
    protected override Boolean PrintMembers( System.Text.StringBuilder builder ) {
        if ( base.PrintMembers( builder ) ) { builder.Append( ", " ); }
        builder.Append( $"{nameof(IsAdmin)} = {this.IsAdmin.ToString()}" );
        builder.Append( $", {nameof(IsGuest)} = {this.IsGuest.ToString()}" );
        builder.Append( $", {nameof(IsMutable)} = {this.IsMutable.ToString()}" );
        return true;
    }
    #endregion Stringer

    #region Equality
    /// <summary>
    /// The base hash and the three flag hashes are combined in order with the same multiplier, so
    /// swapping IsAdmin and IsGuest values changes the result.
    /// </summary>
    override public Int32 GetHashCode() =>
        ( (
            ( ( ( base.GetHashCode() * -1521134295 )
            + EqualityComparer<Boolean>.Default.GetHashCode( this.IsAdmin ) ) * -1521134295 )
            + EqualityComparer<Boolean>.Default.GetHashCode( this.IsGuest ) ) * -1521134295 )
            + EqualityComparer<Boolean>.Default.GetHashCode( this.IsMutable );
    /// <summary>
    /// Compares the base first, then the three flags in declaration order; the flag reads on other
    /// rely on base.Equals rejecting null.
    /// </summary>
    virtual public Boolean Equals( UserJson_Capabilities? other ) =>
        ( object.ReferenceEquals( this, other ) || (
            ( base.Equals( other ) )
        &&  ( EqualityComparer<Boolean>.Default.Equals( this.IsAdmin, other.IsAdmin ) )
        &&  ( EqualityComparer<Boolean>.Default.Equals( this.IsGuest, other.IsGuest ) )
        &&  ( EqualityComparer<Boolean>.Default.Equals( this.IsMutable, other.IsMutable ) ) )
        );

    /// <summary>
    /// Copies the three flags so `with` can then override only the ones it names.
    /// </summary>
    protected UserJson_Capabilities( UserJson_Capabilities original ) : base( original ) {
        this.IsAdmin = original.IsAdmin;
        this.IsGuest = original.IsGuest;
        this.IsMutable = original.IsMutable;
    }
    /// <summary>
    /// Needed alongside the copy constructor so capabilities can still be created with no
    /// arguments.
    /// </summary>
    public UserJson_Capabilities() { }
    #endregion Equality
}
