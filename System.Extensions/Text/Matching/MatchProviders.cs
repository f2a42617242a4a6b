namespace System.Text.Matching;

/// <summary>
/// Scores how well one word matches another, from 0 (not at all) to 1.
/// </summary>
public abstract class MatchProvider
{
	public abstract double Match(string Left, string Right, StringComparer Comparer);
}

/// <summary>
/// The same word.
/// </summary>
public sealed class ExactMatchProvider : MatchProvider
{
	public static ExactMatchProvider Instance { get; } = new();

	public override double Match(string Left, string Right, StringComparer Comparer) => Comparer.Equals(Left, Right) ? 1 : 0;
}

/// <summary>
/// The same first and last letters with the letters between them in another order, as a reader
/// still recognises "Jnoes" for "Jones"; a word of three letters or fewer only matches itself.
/// </summary>
public sealed class CambridgeMatchProvider : MatchProvider
{
	public static CambridgeMatchProvider Instance { get; } = new();

	public override double Match(string Left, string Right, StringComparer Comparer)
	{
		if (Left.Length != Right.Length || Left.Length == 0)
			return 0;
		if (Left.Length <= 3)
			return Comparer.Equals(Left, Right) ? 1 : 0;
		static string Middle(string Word) => new([.. Word[1..^1].ToUpperInvariant().Order()]);
		return Comparer.Equals(Left[..1], Right[..1]) && Comparer.Equals(Left[^1..], Right[^1..]) && Comparer.Equals(Middle(Left), Middle(Right)) ? 1 : 0;
	}
}

/// <summary>
/// Words of one length that differ in at most one letter in four, scored by the share of letters
/// that agree, e.g. "Jonas" for "Jones" gives 0.8.
/// </summary>
public sealed class HammingMatchProvider : MatchProvider
{
	public static HammingMatchProvider Instance { get; } = new();

	public override double Match(string Left, string Right, StringComparer Comparer)
	{
		if (Left.Length != Right.Length || Left.Length == 0)
			return 0;
		var Differences = Enumerable.Range(0, Left.Length).Count(i => !Comparer.Equals(Left[i..(i + 1)], Right[i..(i + 1)]));
		return Differences * 4 <= Left.Length ? (double)(Left.Length - Differences) / Left.Length : 0;
	}
}

/// <summary>
/// Words that sound alike: the same Soundex code, e.g. "Smith" and "Smyth" (S530).
/// </summary>
public sealed class SoundsLikeMatchProvider : MatchProvider
{
	public static SoundsLikeMatchProvider Instance { get; } = new();

	public override double Match(string Left, string Right, StringComparer Comparer)
		=> Soundex(Left) is { Length: > 0 } Code && Code == Soundex(Right) ? 1 : 0;

	/// <summary>
	/// The letter and three digits of a word's sound; empty for a word without a letter.
	/// </summary>
	private static string Soundex(string Word)
	{
		static char Digit(char Letter) => Letter switch
		{
			'B' or 'F' or 'P' or 'V' => '1',
			'C' or 'G' or 'J' or 'K' or 'Q' or 'S' or 'X' or 'Z' => '2',
			'D' or 'T' => '3',
			'L' => '4',
			'M' or 'N' => '5',
			'R' => '6',
			'H' or 'W' => '-',
			_ => '0',
		};
		var Letters = Word.ToUpperInvariant().Where(x => x is >= 'A' and <= 'Z').ToArray();
		if (Letters.Length == 0)
			return "";
		var Code = new StringBuilder().Append(Letters[0]);
		var Last = Digit(Letters[0]);
		foreach (var Letter in Letters.Skip(1))
		{
			var Current = Digit(Letter);
			// H and W keep the digit before them; vowels end a run, so a repeat after one counts.
			if (Current == '-')
				continue;
			if (Current != '0' && Current != Last)
				Code.Append(Current);
			Last = Current;
			if (Code.Length == 4)
				break;
		}
		return Code.ToString().PadRight(4, '0');
	}
}
