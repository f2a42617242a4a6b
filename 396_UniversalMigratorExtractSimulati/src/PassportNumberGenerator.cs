namespace UniversalMigrator.Extract.Simulation.AI;

// A generator of passport numbers for one country, either from a pattern or from a
// function that writes the whole number.
//
public class PassportNumberGenerator
{
	readonly String _pattern;
	readonly Func<Dice, String>? _write;

	/// <summary>
	/// With only a pattern, _write stays null, so Generate fills in the pattern.
	/// </summary>
	internal PassportNumberGenerator(String pattern)
	{
		_pattern = pattern;
	}

	internal PassportNumberGenerator(Func<Dice, String> write)
	{
		// The pattern is never read when a write function is set, because Generate returns the
		// function's result first.
		_pattern = "";
		_write = write;
	}

	// The `@` stands for any letter, `#` for any digit, and any other character is
	// copied exactly.
	//
	public String Generate(Dice dice)
	{
		if (_write != null)
		{
			return _write(dice);
		}

		// The number always has the same length as the pattern, one character per position.
		Char[] number = new Char[_pattern.Length];

		for (Int32 i = 0; i < _pattern.Length; i++)
		{
			number[i] = _pattern[i] switch
			{
				'#' => (Char)('0' + dice.Next(10)),
				'@' => (Char)('A' + dice.Next(26)),
				var other => other,
			};
		}

		return new String(number);
	}
}
