namespace UniversalMigrator.Extract.Simulation.AI;

// A generator of postal codes for one kind of postal code.
//
public abstract class PostalCodeGenerator
{
	// Between the two halves of a code that has them.
	//
	public const Char Space = ' ';

	// Twenty-six capital letters, for the codes whose letters are not restricted.
	//
	private const String Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

	/// <summary>
	/// Each subclass builds one kind of code from the dice.
	/// </summary>
	public abstract String Generate(Dice dice);

	// 0 through 9.
	//
	protected static Char Digit(Dice dice)
	{
		return (Char)('0' + dice.Next(10));
	}

	// One character from the given alphabet.
	//
	protected static Char Letter(Dice dice, String alphabet)
	{
		// The alphabet must not be empty. Each of its characters is equally likely.
		return alphabet[dice.Next(alphabet.Length)];
	}

	// One capital letter.
	//
	protected static Char Letter(Dice dice)
	{
		return Letter(dice, Alphabet);
	}

	// Random digits, which may start with a zero.
	//
	protected static String Digits(Dice dice, Int32 count)
	{
		// A count of zero gives an empty string.
		Char[] text = new Char[count];

		for (Int32 i = 0; i < count; i++)
		{
			text[i] = Digit(dice);
		}

		return new String(text);
	}
}
