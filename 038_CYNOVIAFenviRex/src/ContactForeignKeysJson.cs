/*
 * Contact foreign keys: an optional division id plus physical and mailing country strings.
 */
namespace CYNOVIA.FenviRex;

public record ContactForeignKeysJson : ForeignKeysJson
{
    public long? Division
    {
        get; init;
    }
    public string PhysicalCountry
    {
        get; init;
    }
    public string MailingCountry
    {
        get; init;
    }
}
