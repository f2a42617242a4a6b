/*
 * Holds one contact as read from JSON: name parts, identity details and timestamps. Every property
 * is init-only, so an instance is fixed once it is built. The contact plugs into the shared JSON
 * base in two ways. It adds its type and name parts to the debugger display, and its record string
 * lists every member after whatever the base prints.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// IHasId is implemented explicitly, so Id is visible only through the interface. It returns
    /// ContactId, which is null when the JSON had none.
    /// </summary>
    string IHasId <string>.Id => ContactId;
    public string? ContactId { get; init; }
    public ContactJsonType ContactType { get; init; }
    public string? Prefix { get; init; }
    public string? FirstName { get; init; }
    public string? MiddleName { get; init; }
    public string? LastName { get; init; }
    public string? Suffix { get; init; }
    public string? Name { get; init; }
    public DateTimeOffset? DateOfBirth { get; init; }
    public string? DriversLicenseNumber { get; init; }
    public string? DriversLicenseState { get; init; }
    public string? Gender { get; init; }
    public string? SocialSecurityNumber { get; init; }
    public string? LegalStatus { get; init; }
    public string? MaritalStatus { get; init; }
    public string? NickName { get; init; }
    public DateTimeOffset? DateCreated { get; init; }
    public DateTimeOffset? DateModified { get; init; }
    /// <summary>
    /// Keeps the base display, then adds ContactType as the type and the four name parts, in this
    /// order, as the data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(ContactType)
        .Data.Add([FirstName, MiddleName, LastName, Name]);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"ContactJson");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written, giving for example "ContactJson { ContactId = 7, ... }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base reports whether it wrote any members, and only then is a comma needed before
        // this record's list.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"ContactId = ");
        builder.Append(ContactId);
        builder.Append(@", ContactType = ");
        builder.Append(ContactType.ToString());
        builder.Append(@", Prefix = ");
        builder.Append(Prefix);
        builder.Append(@", FirstName = ");
        builder.Append(FirstName);
        builder.Append(@", MiddleName = ");
        builder.Append(MiddleName);
        builder.Append(@", LastName = ");
        builder.Append(LastName);
        builder.Append(@", Suffix = ");
        builder.Append(Suffix);
        builder.Append(@", Name = ");
        builder.Append(Name);
        builder.Append(@", DateOfBirth = ");
        // A null nullable date appends an empty string, as does a null string member, so a missing
        // value shows as "DateOfBirth = ,".
        builder.Append(DateOfBirth.ToString());
        builder.Append(@", DriversLicenseNumber = ");
        builder.Append(DriversLicenseNumber);
        builder.Append(@", DriversLicenseState = ");
        builder.Append(DriversLicenseState);
        builder.Append(@", Gender = ");
        builder.Append(Gender);
        builder.Append(@", SocialSecurityNumber = ");
        builder.Append(SocialSecurityNumber);
        builder.Append(@", LegalStatus = ");
        builder.Append(LegalStatus);
        builder.Append(@", MaritalStatus = ");
        builder.Append(MaritalStatus);
        builder.Append(@", NickName = ");
        builder.Append(NickName);
        builder.Append(@", DateCreated = ");
        builder.Append(DateCreated.ToString());
        builder.Append(@", DateModified = ");
        builder.Append(DateModified.ToString());
        return true;
    }
}
