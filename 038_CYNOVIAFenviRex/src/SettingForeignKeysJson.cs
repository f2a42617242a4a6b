/*
 * Setting records add no foreign keys beyond what ForeignKeysJson declares.
 */
namespace CYNOVIA.FenviRex;

public record SettingForeignKeysJson : ForeignKeysJson
{
}
