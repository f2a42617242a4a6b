/*
 * Pulls a phone number out of a phone packet by keeping only allowed characters, treating results
 * under four characters as no number, and cutting long results to fifteen counted characters. The
 * throwing variant wraps this for callers that require a value.
 */
using System.Collections.Immutable;
using UniversalMigrator.Inject.ZenleVik.Models.UnitedStates;
using UniversalMigrator.Storage;
using static UniversalMigrator.Utility.Characters;
namespace UniversalMigrator.Inject.ZenleVik.Agents;
internal static class ContactAgentHelpers
{
    /// <summary>
    /// Throws FormatException when no usable number is found, so callers never get null back.
    /// </summary>
    public static string Custom_PhoneOrThrow(this PhoneAddressPacket This)
    {
        var Result = Custom_Phone(This);
        if (string.IsNullOrWhiteSpace(Result))
        {
            throw new FormatException("Parameter cannot be empty or whitespace, and had extra content: " + Result);
        }
        return Result;
    }
    public static string? Custom_Phone(this PhoneAddressPacket This)
    {
        string? Result = null;
        {
            var ValidChars = AscDigitsAndPlusSign.ToHashSet();
            // A null packet or null phone text leaves Result null.
            if (This?.PhoneAndExtension() is string s)
            {
                var pn = s.Where(x => ValidChars.Contains(x)).Join();
                // Fewer than four kept characters count as no number; for example, "ext 12" keeps
                // only "12" and yields null.
                if (pn is not null and { Length: >= 4 })
                    Result = pn;
            }
        }
        if (Result is not null)
        {
            var ValidCharsWithMultipleDigits = AscDigitsAndPlusOrHyphen.ToHashSet();
            int MaximumAllowedDigits = 15;
            int DigitsFound = 0;
            int AllowedLength = 0;
            // AllowedLength counts every character, and only characters in the second set are
            // counted toward the limit. The string is cut just before the sixteenth counted
            // character, so a number of 18 digits keeps its first 15.
            foreach (var c in Result)
            {
                if (ValidCharsWithMultipleDigits.Contains(c))
                {
                    DigitsFound++;
                    if(DigitsFound > MaximumAllowedDigits)
                    {
                        Result = Result.Substring(0, AllowedLength);
                        break;
                    }
                }
                AllowedLength++;
            }
        }
        return Result;
    }
}
