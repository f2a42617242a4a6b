using System;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Extract.Liberate.Legacy
{
	/// <summary>
	/// Maps the one-letter type code without regard to case; null and any other letter give
	/// Unknown.
	/// </summary>
	internal static class MatterCustomFieldDefinitionKinds
	{
		public static MatterCustomFieldDefinitionKind Parse(string? Input)
		{
			return Input?.ToUpperInvariant() switch
			{
				"A" => MatterCustomFieldDefinitionKind.Text_AnyCase,
				"C" => MatterCustomFieldDefinitionKind.Text_UpperCase,
				"D" => MatterCustomFieldDefinitionKind.Date,
				"E" => MatterCustomFieldDefinitionKind.Time,
				"F" => MatterCustomFieldDefinitionKind.Formula,
				"I" => MatterCustomFieldDefinitionKind.Integer,
				"N" => MatterCustomFieldDefinitionKind.Number,
				"S" => MatterCustomFieldDefinitionKind.Picklist,
				"T" => MatterCustomFieldDefinitionKind.Text_TitleCase,
				_ => MatterCustomFieldDefinitionKind.Unknown
			};
		}
	}
	internal static partial class MatterCustomFieldDefinitionParser
	{
		//A Text (text will be Lower Case unless indicated otherwise by the user with Caps Lock or Shift)
		//C Text (all characters forced to upper case)          
		//D Date (DD/MM/YY)
		//E Time (24 Hr. Format)
		//F Formula
		//I Integer Number (e.g. Page Number)      1 to 8 digits            
		//N Number (Money) Up to 8 digits, can include up to two decimal places             
		//S Picklist Format (User selects from a list of 'S' only fields) 
		//T Text (initial cap)

		[GeneratedRegex("^(?<TYPE>\\w)(?<LENGTH>\\d*)  (\\(  (?<ITEMS>.*)  \\) )?", RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
		private static partial Regex GetParserRegex { get; }

		/// <summary>
		/// Never throws for a bad format; the out values keep their defaults when nothing matches.
		/// </summary>
		public static void Parse(
			string? Input,
			out MatterCustomFieldDefinitionKind Kind,
			out long Length,
			out ImmutableArray<string> Values)
		{
			Kind = MatterCustomFieldDefinitionKind.Unknown;
			Length = default;
			Values = ImmutableArray<string>.Empty;

			var Match = Input
				.Parse()
				.AsRegexMatches(GetParserRegex)
				.FirstOrDefault();
			if (Match != null)
			{
				Kind = MatterCustomFieldDefinitionKinds.Parse(Match.Groups["TYPE"].Value);
				// The digits after the type code; none, or too many to fit in a long, give zero.
				Length = Match.Groups["LENGTH"].Value.Parse().AsLong().TryGetValue() ?? default;
				// Items are split on colons; empty and blank entries are removed, so "S(A::B)"
				// gives the two items A and B.
				Values = ImmutableCollectionsMarshal.AsImmutableArray(Match.Groups["ITEMS"].Value.SplitColon(System.StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToArray());
			}

		}
	}
}
