/*
 * Builds the content for a command that creates a library user, covering identity, email, password
 * policy, logon, location, preferred library and role alias. The attributes are init-only Optional
 * properties initialised with new(). GetNextContent adds them to the ExpandoObject that
 * CommandBase produces.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record AddLibraryUserCommand
    : CommandBase
{
    public Optional<string> Id
    { get; init; } = new();

    public Optional<string> User_Id_Ex
    { get; init; } = new();

    public Optional<string> Email
    { get; init; } = new();

    public Optional<string> Full_Name
    { get; init; } = new();

    public Optional<string> User_Password
    { get; init; } = new();

    public Optional<bool> Password_Never_Expire
    { get; init; } = new();

    public Optional<bool> Force_Password_Change
    { get; init; } = new();

    public Optional<bool> Allow_Logon
    { get; init; } = new();

    public Optional<bool> Is_External
    { get; init; } = new();

    public Optional<string> Location
    { get; init; } = new();

    public Optional<string> Preferred_Library
    { get; init; } = new();

    public Optional<string> Role_Alias
    { get; init; } = new();

    /// <summary>
    /// Chains one AddCustom call per attribute onto the base content, pairing each Optional with
    /// the Text constant used as its key. Adding a new attribute therefore needs both a new
    /// Optional property and a new entry in this chain.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
        .AddCustom(Id, Text.Id)
        .AddCustom(User_Id_Ex, Text.UserIdEx)
        .AddCustom(Email, Text.Email)
        .AddCustom(Full_Name, Text.FullName)
        .AddCustom(User_Password, Text.UserPassword)
        .AddCustom(Password_Never_Expire, Text.PasswordNeverExpire)
        .AddCustom(Force_Password_Change, Text.ForcePasswordChange)
        .AddCustom(Allow_Logon, Text.AllowLogon)
        .AddCustom(Is_External, Text.IsExternal)
        .AddCustom(Location, Text.Location)
        .AddCustom(Preferred_Library, Text.PreferredLibrary)
        .AddCustom(Role_Alias, Text.RoleAlias);
}
