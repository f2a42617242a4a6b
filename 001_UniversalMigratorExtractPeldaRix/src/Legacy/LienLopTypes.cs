/*
 * Maps a legacy text code to a LienLopType, ignoring case.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class LienLopTypes
{
    public static LienLopType Parse(string Input)
    {
        // Uppercasing first lets "lop" match. Any other text gives Unknown.
        var input = Input.ToUpperInvariant();

        LienLopType output;
        if (input == "LIEN")
        {
            output = LienLopType.Lien;
        }
        else if (input == "LOP")
        {
            output = LienLopType.LetterOfProtection;
        }
        else
        {
            output = LienLopType.Unknown;
        }

        return output;
    }
}
