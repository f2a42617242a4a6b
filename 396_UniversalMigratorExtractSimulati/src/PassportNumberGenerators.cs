/*
 * Hands out a passport number generator for a country name from one fixed map. Most countries
 * share one of ten pattern generators kept in static fields, so countries with the same layout get
 * the very same instance, while the United States gets a generator wrapping the UnitedStates
 * function. The static constructor compares the map with CountryNames.All before the class is
 * first used, so Create only has to look a name up, and every listed country is known to have a
 * format.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class PassportNumberGenerators
{
	// The common layouts of passport numbers, named by their letters and digits. An `@`
	// stands for any letter and a `#` for any digit.
	//
	static readonly PassportNumberGenerator N8 = new("########");
	/// <summary>
	/// Nine digits, the layout that most countries in the map use.
	/// </summary>
	static readonly PassportNumberGenerator N9 = new("#########");
	static readonly PassportNumberGenerator L6 = new("@######");
	static readonly PassportNumberGenerator L7 = new("@#######");
	static readonly PassportNumberGenerator L8 = new("@########");
	/// <summary>
	/// The only layout here that ends in a letter as well as starting with one; its numbers are
	/// nine characters long.
	/// </summary>
	static readonly PassportNumberGenerator L7L = new("@#######@");
	static readonly PassportNumberGenerator LL6 = new("@@######");
	static readonly PassportNumberGenerator LL7 = new("@@#######");
	/// <summary>
	/// Three letters then six digits; Spain is the only country mapped to it.
	/// </summary>
	static readonly PassportNumberGenerator LLL6 = new("@@@######");
	/// <summary>
	/// The leading 9 is neither @ nor #, so Generate copies it as it is: every number from this
	/// generator is ten characters long and starts with 9, followed by nine random digits.
	/// </summary>
	static readonly PassportNumberGenerator FranceNumber = new("9#########");

	/// <summary>
	/// Twenty-three letters, the alphabet without I, O and Q; only UnitedStates draws from it, for
	/// the first character of a U.S. number.
	/// </summary>
	static readonly Char[] UsLetters = ['A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'];

	/// <summary>
	/// This map must stay declared below the generators it names, because static field initializers
	/// run in textual order and placing it above them would store null for every pattern entry.
	/// Keys use the default ordinal, case-sensitive string comparison, so names must match the
	/// CountryNames strings exactly.
	/// </summary>
	static readonly Dictionary<String, PassportNumberGenerator> Formats = new()
	{
		[CountryNames.Afghanistan] = N9,
		[CountryNames.Albania] = N9,
		[CountryNames.Algeria] = N9,
		[CountryNames.Andorra] = N9,
		[CountryNames.Angola] = N9,
		[CountryNames.Antigua_and_Barbuda] = N9,
		[CountryNames.Argentina] = N9,
		[CountryNames.Armenia] = N9,
		[CountryNames.Australia] = L7,
		[CountryNames.Austria] = L7,
		[CountryNames.Azerbaijan] = N9,
		[CountryNames.Bahamas] = N9,
		[CountryNames.Bahrain] = N9,
		[CountryNames.Bangladesh] = L7,
		[CountryNames.Barbados] = N9,
		[CountryNames.Belarus] = LL7,
		[CountryNames.Belgium] = LL6,
		[CountryNames.Belize] = N9,
		[CountryNames.Benin] = N9,
		[CountryNames.Bhutan] = N9,
		[CountryNames.Bolivia] = N9,
		[CountryNames.Bosnia_and_Herzegovina] = N9,
		[CountryNames.Botswana] = N9,
		[CountryNames.Brazil] = LL6,
		[CountryNames.Brunei] = N9,
		[CountryNames.Bulgaria] = N9,
		[CountryNames.Burkina_Faso] = N9,
		[CountryNames.Burundi] = N9,
		[CountryNames.Cabo_Verde] = N9,
		[CountryNames.Cambodia] = N9,
		[CountryNames.Cameroon] = N9,
		[CountryNames.Canada] = LL6,
		[CountryNames.Central_African_Republic] = N9,
		[CountryNames.Chad] = N9,
		[CountryNames.Chile] = N9,
		[CountryNames.China] = L8,
		[CountryNames.Colombia] = LL6,
		[CountryNames.Comoros] = N9,
		[CountryNames.Congo] = N9,
		[CountryNames.Costa_Rica] = N9,
		[CountryNames.Cote_d_Ivoire] = N9,
		[CountryNames.Croatia] = N9,
		[CountryNames.Cuba] = N9,
		[CountryNames.Cyprus] = N9,
		[CountryNames.Czech_Republic] = N8,
		[CountryNames.Democratic_Republic_of_the_Congo] = N9,
		[CountryNames.Denmark] = N9,
		[CountryNames.Djibouti] = N9,
		[CountryNames.Dominica] = N9,
		[CountryNames.Dominican_Republic] = N9,
		[CountryNames.Ecuador] = N9,
		[CountryNames.Egypt] = L8,
		[CountryNames.El_Salvador] = N9,
		[CountryNames.Equatorial_Guinea] = N9,
		[CountryNames.Eritrea] = N9,
		[CountryNames.Estonia] = N9,
		[CountryNames.Eswatini] = N9,
		[CountryNames.Ethiopia] = N9,
		[CountryNames.Fiji] = N9,
		[CountryNames.Finland] = N9,
		[CountryNames.France] = FranceNumber,
		[CountryNames.Gabon] = N9,
		[CountryNames.Gambia] = N9,
		[CountryNames.Georgia] = N9,
		[CountryNames.Germany] = L7L,
		[CountryNames.Ghana] = N9,
		[CountryNames.Greece] = LL7,
		[CountryNames.Grenada] = N9,
		[CountryNames.Guatemala] = N9,
		[CountryNames.Guinea] = N9,
		[CountryNames.Guinea_Bissau] = N9,
		[CountryNames.Guyana] = N9,
		[CountryNames.Haiti] = N9,
		[CountryNames.Honduras] = N9,
		[CountryNames.Hungary] = LL6,
		[CountryNames.Iceland] = N9,
		[CountryNames.India] = L7,
		[CountryNames.Indonesia] = L7,
		[CountryNames.Iran] = L8,
		[CountryNames.Iraq] = N9,
		[CountryNames.Ireland] = LL7,
		[CountryNames.Israel] = N8,
		[CountryNames.Italy] = LL7,
		[CountryNames.Jamaica] = N9,
		[CountryNames.Japan] = LL7,
		[CountryNames.Jordan] = N9,
		[CountryNames.Kazakhstan] = L8,
		[CountryNames.Kenya] = L7,
		[CountryNames.Kiribati] = N9,
		[CountryNames.Kosovo] = N9,
		[CountryNames.Kuwait] = N9,
		[CountryNames.Kyrgyzstan] = N9,
		[CountryNames.Laos] = N9,
		[CountryNames.Latvia] = N9,
		[CountryNames.Lebanon] = N9,
		[CountryNames.Lesotho] = N9,
		[CountryNames.Liberia] = N9,
		[CountryNames.Libya] = N9,
		[CountryNames.Liechtenstein] = N9,
		[CountryNames.Lithuania] = N9,
		[CountryNames.Luxembourg] = N9,
		[CountryNames.Madagascar] = N9,
		[CountryNames.Malawi] = N9,
		[CountryNames.Malaysia] = L8,
		[CountryNames.Maldives] = N9,
		[CountryNames.Mali] = N9,
		[CountryNames.Malta] = N9,
		[CountryNames.Marshall_Islands] = N9,
		[CountryNames.Mauritania] = N9,
		[CountryNames.Mauritius] = N9,
		[CountryNames.Mexico] = L8,
		[CountryNames.Micronesia] = N9,
		[CountryNames.Moldova] = N9,
		[CountryNames.Monaco] = N9,
		[CountryNames.Mongolia] = N9,
		[CountryNames.Montenegro] = N9,
		[CountryNames.Morocco] = LL6,
		[CountryNames.Mozambique] = N9,
		[CountryNames.Myanmar] = N9,
		[CountryNames.Namibia] = N9,
		[CountryNames.Nauru] = N9,
		[CountryNames.Nepal] = N9,
		[CountryNames.Netherlands] = LL7,
		[CountryNames.New_Zealand] = LL6,
		[CountryNames.Nicaragua] = N9,
		[CountryNames.Niger] = N9,
		[CountryNames.Nigeria] = L8,
		[CountryNames.North_Korea] = N9,
		[CountryNames.North_Macedonia] = N9,
		[CountryNames.Norway] = N8,
		[CountryNames.Oman] = N9,
		[CountryNames.Pakistan] = LL7,
		[CountryNames.Palau] = N9,
		[CountryNames.Panama] = N9,
		[CountryNames.Papua_New_Guinea] = N9,
		[CountryNames.Paraguay] = N9,
		[CountryNames.Peru] = N9,
		[CountryNames.Philippines] = LL7,
		[CountryNames.Poland] = LL7,
		[CountryNames.Portugal] = L6,
		[CountryNames.Qatar] = N9,
		[CountryNames.Romania] = N9,
		[CountryNames.Russia] = N9,
		[CountryNames.Rwanda] = N9,
		[CountryNames.Saint_Kitts_and_Nevis] = N9,
		[CountryNames.Saint_Lucia] = N9,
		[CountryNames.Saint_Vincent_and_the_Grenadines] = N9,
		[CountryNames.Samoa] = N9,
		[CountryNames.San_Marino] = N9,
		[CountryNames.Sao_Tome_and_Principe] = N9,
		[CountryNames.Saudi_Arabia] = L8,
		[CountryNames.Senegal] = N9,
		[CountryNames.Serbia] = N9,
		[CountryNames.Seychelles] = N9,
		[CountryNames.Sierra_Leone] = N9,
		[CountryNames.Singapore] = L7L,
		[CountryNames.Slovakia] = N9,
		[CountryNames.Slovenia] = N9,
		[CountryNames.Solomon_Islands] = N9,
		[CountryNames.Somalia] = N9,
		[CountryNames.South_Africa] = L8,
		[CountryNames.South_Korea] = L8,
		[CountryNames.South_Sudan] = N9,
		[CountryNames.Spain] = LLL6,
		[CountryNames.Sri_Lanka] = L7,
		[CountryNames.Sudan] = N9,
		[CountryNames.Suriname] = N9,
		[CountryNames.Sweden] = N8,
		[CountryNames.Switzerland] = L7,
		[CountryNames.Syria] = N9,
		[CountryNames.Tajikistan] = N9,
		[CountryNames.Tanzania] = N9,
		[CountryNames.Thailand] = LL7,
		[CountryNames.Timor_Leste] = N9,
		[CountryNames.Togo] = N9,
		[CountryNames.Tonga] = N9,
		[CountryNames.Trinidad_and_Tobago] = N9,
		[CountryNames.Tunisia] = L7,
		[CountryNames.Turkey] = L8,
		[CountryNames.Turkmenistan] = N9,
		[CountryNames.Tuvalu] = N9,
		[CountryNames.Uganda] = N9,
		[CountryNames.Ukraine] = LL6,
		[CountryNames.United_Arab_Emirates] = N9,
		[CountryNames.United_Kingdom] = N9,
		[CountryNames.United_States] = new PassportNumberGenerator(UnitedStates),
		[CountryNames.Uruguay] = N9,
		[CountryNames.Uzbekistan] = N9,
		[CountryNames.Vanuatu] = N9,
		[CountryNames.Vatican_City] = N9,
		[CountryNames.Venezuela] = L8,
		[CountryNames.Vietnam] = L7,
		[CountryNames.Yemen] = N9,
		[CountryNames.Zambia] = N9,
		[CountryNames.Zimbabwe] = N9,
	};

	// Every known country must have a format.
	//
	static PassportNumberGenerators()
	{
		// A static constructor runs once, before the class is first used. If any name in
		// CountryNames.All has no entry, the exception surfaces as a TypeInitializationException
		// and the class stays unusable for the rest of the process.
		foreach (String countryName in CountryNames.All)
		{
			// Only this direction is checked: a key in Formats that is missing from
			// CountryNames.All passes unnoticed.
			if (!Formats.ContainsKey(countryName))
			{
				throw new InvalidOperationException(countryName + " has no passport number format.");
			}
		}
	}

	/// <summary>
	/// Returns the shared generator from the map rather than a new one, so two callers asking for
	/// Canada get the same LL6 instance. A null name makes TryGetValue throw ArgumentNullException
	/// before any lookup.
	/// </summary>
	public static PassportNumberGenerator Create(String countryName)
	{
		if (Formats.TryGetValue(countryName, out PassportNumberGenerator? format))
		{
			return format;
		}

		// Reached for any name not in the map, including one that differs from a CountryNames
		// value only in letter case.
		throw new ArgumentException($"{countryName} is not a country.", nameof(countryName));
	}

	// A letter from those that U.S. passport numbers start with, followed by eight
	// digits.
	//
	static String UnitedStates(Dice dice)
	{
		// The first character comes from UsLetters, so it is never I, O or Q.
		Char letter = dice.Pick(UsLetters);

		// The 00000000 format pads the drawn number to eight digits, so a draw of 42 with the
		// letter C gives C00000042.
		return $"{letter}{dice.Next(1, 100_000_000):00000000}";
	}
}
