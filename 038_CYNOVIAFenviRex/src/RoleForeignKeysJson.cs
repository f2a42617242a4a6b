/*
 * Role records add one nullable foreign key, Rate, to those ForeignKeysJson declares.
 */
namespace CYNOVIA.FenviRex;

public record RoleForeignKeysJson : ForeignKeysJson
{
    public long? Rate { get; init; }
}
