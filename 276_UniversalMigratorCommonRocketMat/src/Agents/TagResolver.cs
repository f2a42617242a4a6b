/*
 * Resolves a tag from its name through the case-insensitive name index. Blank or null input
 * returns null, and only the first match is used.
 */
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class TagResolver : AsyncInitializer
{
    #region VARIABLES

    public required TagApiCache_ByTag Tags { protected get; init; }

    #endregion

    #region CONVERTERS

    public TagJson? GetByName(string? Input)
    {
        TagJson? Output = null;

        if (Input.IsNotBlank())
            Output = Tags.ByIds[Input].FirstOrDefault();

        return Output;
    }

    #endregion
}
