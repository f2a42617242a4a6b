/*
 * The nested login block of the metadata response: avatar, emails, login name and numeric login
 * id.
 */
namespace UniversalMigrator.Connectivity.MailChimp;

public record MetadataLoginResponseJson : DisplayRecord
{
    public string Avatar { get; init; } = "";
    public string Email { get; init; } = "";
    public string Login_Email { get; init; } = "";
    public string Login_Name { get; init; } = "";
    public long Login_Lid { get; init; }
}
