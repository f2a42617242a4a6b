/*
 * A mutable record of the current user's profile; its debugger display adds Sub as the identifier
 * and Email as data after the base record's output.
 */
namespace UniversalMigrator.Connectivity.Keap;

public record CurrentUserJson
    : DisplayRecord
{
    /// <summary>
    /// Every string property starts as null via default! despite its non-nullable type, and stays
    /// null until something assigns it.
    /// </summary>
    public string Sub
    {
        get;
        set;
    } = default!;

    public string Email
    {
        get;
        set;
    } = default!;

    public string Given_name
    {
        get;
        set;
    } = default!;

    public string Family_Name
    {
        get;
        set;
    } = default!;

    public string Middle_Name
    {
        get;
        set;
    } = default!;

    public long Global_User_Id
    {
        get;
        set;
    }

    public string Infusionsoft_Id
    {
        get;
        set;
    } = default!;

    public string Preferred_Name
    {
        get;
        set;
    } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Sub)
            .Data.Add(Email)
            ;
}  
