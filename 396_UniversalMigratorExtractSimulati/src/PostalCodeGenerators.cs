/*
 * Maps each country name to one postal code generator and returns that generator on request.
 * Simple shapes come from a few shared pattern templates, fixed prefixes and special layouts come
 * from one-off patterns, and irregular formats come from the per-country subclasses. A check
 * during type initialization compares the map against CountryNames.All, so a country added there
 * without an entry here stops the class from loading instead of failing later. Callers go through
 * Create, then call Generate with their own Dice. For example, Create(CountryNames.Japan) returns
 * the "###-####" pattern, which produces three digits, a hyphen and four digits.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class PostalCodeGenerators {
    #region Fields

    /// <summary>
    /// Shared template instances reused across many countries: N5 serves France, Germany and Italy
    /// alike. Static field initializers run in textual order before the static constructor body, so
    /// these must stay declared above Formats; if they were moved below it, the map would be filled
    /// with null references when its initializer runs. None uses an empty template, so the
    /// countries mapped to it get an empty string, not an error. Zip4 yields five digits, a hyphen
    /// and four digits, ten characters. Sharing works because a pattern generator keeps only its
    /// readonly template and no per-call state.
    /// </summary>
    private static readonly PostalCodeGenerator None    = new PostalCodeGenerator_ForPattern(""),
                                                N2      = new PostalCodeGenerator_ForPattern("##"),
                                                N3      = new PostalCodeGenerator_ForPattern("###"),
                                                N4      = new PostalCodeGenerator_ForPattern("####"),
                                                N5      = new PostalCodeGenerator_ForPattern("#####"),
                                                N6      = new PostalCodeGenerator_ForPattern("######"),
                                                N7      = new PostalCodeGenerator_ForPattern("#######"),
                                                Zip4    = new PostalCodeGenerator_ForPattern("#####-####"),
                                                Spaced3 = new PostalCodeGenerator_ForPattern("### ##");

    /// <summary>
    /// Keyed by the CountryNames constants with the default string comparer, so lookups are exact
    /// and case-sensitive. Entries are written with indexer assignment, so a repeated key would
    /// replace the earlier generator without throwing, and the later line would win. Each
    /// per-country subclass and each one-off pattern is built once here and is the same instance
    /// that every Create call returns. "00120" has no '#' or '@', so it always yields that literal
    /// string, while "980##" and "4789#" fix their leading digits and vary only the rest.
    /// Argentina's "@####@@@" gives a letter, four digits and three letters, eight characters in
    /// all.
    /// </summary>
    private static readonly Dictionary<string, PostalCodeGenerator> Formats = new () {
        [CountryNames.Afghanistan]                    = N4,
        [CountryNames.Albania]                        = N4,
        [CountryNames.Algeria]                        = N5,
        [CountryNames.Andorra]                        = new PostalCodeGenerator_ForPattern("AD###"),
        [CountryNames.Angola]                         = None,
        [CountryNames.Antigua_and_Barbuda]            = None,
        [CountryNames.Argentina]                      = new PostalCodeGenerator_ForPattern("@####@@@"),
        [CountryNames.Armenia]                        = N4,
        [CountryNames.Australia]                      = N4,
        [CountryNames.Austria]                        = N4,
        [CountryNames.Azerbaijan]                     = new PostalCodeGenerator_ForPattern("@@ ####"),
        [CountryNames.Bahamas]                        = None,
        [CountryNames.Bahrain]                        = N4,
        [CountryNames.Bangladesh]                     = N4,
        [CountryNames.Barbados]                       = new PostalCodeGenerator_ForPattern("@@## ###"),
        [CountryNames.Belarus]                        = N6,
        [CountryNames.Belgium]                        = N4,
        [CountryNames.Belize]                         = None,
        [CountryNames.Benin]                          = None,
        [CountryNames.Bhutan]                         = N5,
        [CountryNames.Bolivia]                        = None,
        [CountryNames.Bosnia_and_Herzegovina]         = N5,
        [CountryNames.Botswana]                       = None,
        [CountryNames.Brazil]                         = new PostalCodeGenerator_ForPattern("#####-###"),
        [CountryNames.Brunei]                         = new PostalCodeGenerator_ForPattern("@@####"),
        [CountryNames.Bulgaria]                       = N4,
        [CountryNames.Burkina_Faso]                   = None,
        [CountryNames.Burundi]                        = None,
        [CountryNames.Cabo_Verde]                     = N4,
        [CountryNames.Cambodia]                       = N6,
        [CountryNames.Cameroon]                       = None,
        [CountryNames.Canada]                         = new PostalCodeGenerator_ForCountry_Canada(),
        [CountryNames.Central_African_Republic]      = None,
        [CountryNames.Chad]                           = None,
        [CountryNames.Chile]                          = N7,
        [CountryNames.China]                          = N6,
        [CountryNames.Colombia]                       = N6,
        [CountryNames.Comoros]                        = None,
        [CountryNames.Congo]                          = None,
        [CountryNames.Costa_Rica]                     = Zip4,
        [CountryNames.Cote_d_Ivoire]                  = None,
        [CountryNames.Croatia]                        = N5,
        [CountryNames.Cuba]                           = N5,
        [CountryNames.Cyprus]                         = N4,
        [CountryNames.Czech_Republic]                 = new PostalCodeGenerator_ForCountry_Czech_Republic(),
        [CountryNames.Democratic_Republic_of_the_Congo] = None,
        [CountryNames.Denmark]                        = N4,
        [CountryNames.Djibouti]                       = None,
        [CountryNames.Dominica]                       = None,
        [CountryNames.Dominican_Republic]             = N5,
        [CountryNames.Ecuador]                       = N6,
        [CountryNames.Egypt]                          = N7,
        [CountryNames.El_Salvador]                    = N4,
        [CountryNames.Equatorial_Guinea]              = None,
        [CountryNames.Eritrea]                        = None,
        [CountryNames.Estonia]                        = N5,
        [CountryNames.Eswatini]                       = new PostalCodeGenerator_ForCountry_Eswatini(),
        [CountryNames.Ethiopia]                       = N4,
        [CountryNames.Fiji]                           = None,
        [CountryNames.Finland]                        = N5,
        [CountryNames.France]                         = N5,
        [CountryNames.Gabon]                          = None,
        [CountryNames.Gambia]                         = None,
        [CountryNames.Georgia]                        = N4,
        [CountryNames.Germany]                        = N5,
        [CountryNames.Ghana]                          = new PostalCodeGenerator_ForCountry_Ghana(),
        [CountryNames.Greece]                         = Spaced3,
        [CountryNames.Grenada]                        = None,
        [CountryNames.Guatemala]                      = N5,
        [CountryNames.Guinea]                         = N3,
        [CountryNames.Guinea_Bissau]                  = N4,
        [CountryNames.Guyana]                         = None,
        [CountryNames.Haiti]                          = N4,
        [CountryNames.Honduras]                       = new PostalCodeGenerator_ForPattern("@@####"),
        [CountryNames.Hungary]                        = N4,
        [CountryNames.Iceland]                        = N3,
        [CountryNames.India]                          = N6,
        [CountryNames.Indonesia]                      = N5,
        [CountryNames.Iran]                           = new PostalCodeGenerator_ForPattern("##########"),
        [CountryNames.Iraq]                           = N5,
        [CountryNames.Ireland]                        = new PostalCodeGenerator_ForCountry_Ireland(),
        [CountryNames.Israel]                         = N7,
        [CountryNames.Italy]                          = N5,
        [CountryNames.Jamaica]                        = N2,
        [CountryNames.Japan]                          = new PostalCodeGenerator_ForPattern("###-####"),
        [CountryNames.Jordan]                         = N5,
        [CountryNames.Kazakhstan]                     = N6,
        [CountryNames.Kenya]                          = N5,
        [CountryNames.Kiribati]                       = None,
        [CountryNames.Kosovo]                         = N5,
        [CountryNames.Kuwait]                         = N5,
        [CountryNames.Kyrgyzstan]                     = N6,
        [CountryNames.Laos]                           = N5,
        [CountryNames.Latvia]                         = new PostalCodeGenerator_ForPattern("LV-####"),
        [CountryNames.Lebanon]                        = new PostalCodeGenerator_ForPattern("####-####"),
        [CountryNames.Lesotho]                        = N3,
        [CountryNames.Liberia]                        = N4,
        [CountryNames.Libya]                          = None,
        [CountryNames.Liechtenstein]                 = N4,
        [CountryNames.Lithuania]                      = new PostalCodeGenerator_ForPattern("LT-#####"),
        [CountryNames.Luxembourg]                     = N4,
        [CountryNames.Madagascar]                     = N3,
        [CountryNames.Malawi]                         = N6,
        [CountryNames.Malaysia]                       = N5,
        [CountryNames.Maldives]                       = N5,
        [CountryNames.Mali]                           = None,
        [CountryNames.Malta]                          = new PostalCodeGenerator_ForPattern("@@@ ###"),
        [CountryNames.Marshall_Islands]               = Zip4,
        [CountryNames.Mauritania]                     = None,
        [CountryNames.Mauritius]                      = N5,
        [CountryNames.Mexico]                         = N5,
        [CountryNames.Micronesia]                     = Zip4,
        [CountryNames.Moldova]                        = new PostalCodeGenerator_ForPattern("MD-#####@"),
        [CountryNames.Monaco]                         = new PostalCodeGenerator_ForPattern("980##"),
        [CountryNames.Mongolia]                       = N5,
        [CountryNames.Montenegro]                     = N5,
        [CountryNames.Morocco]                        = N5,
        [CountryNames.Mozambique]                     = N4,
        [CountryNames.Myanmar]                        = N7,
        [CountryNames.Namibia]                        = N5,
        [CountryNames.Nauru]                          = None,
        [CountryNames.Nepal]                          = N5,
        [CountryNames.Netherlands]                    = new PostalCodeGenerator_ForPattern("#### @@"),
        [CountryNames.New_Zealand]                    = N4,
        [CountryNames.Nicaragua]                      = N5,
        [CountryNames.Niger]                          = N4,
        [CountryNames.Nigeria]                        = N6,
        [CountryNames.North_Korea]                    = None,
        [CountryNames.North_Macedonia]                = N4,
        [CountryNames.Norway]                         = N4,
        [CountryNames.Oman]                           = N3,
        [CountryNames.Pakistan]                       = N5,
        [CountryNames.Palau]                          = Zip4,
        [CountryNames.Panama]                         = N4,
        [CountryNames.Papua_New_Guinea]              = N3,
        [CountryNames.Paraguay]                       = N6,
        [CountryNames.Peru]                           = N5,
        [CountryNames.Philippines]                   = N4,
        [CountryNames.Poland]                         = new PostalCodeGenerator_ForPattern("##-###"),
        [CountryNames.Portugal]                       = new PostalCodeGenerator_ForPattern("####-###"),
        [CountryNames.Qatar]                          = None,
        [CountryNames.Romania]                        = N6,
        [CountryNames.Russia]                         = N6,
        [CountryNames.Rwanda]                         = None,
        [CountryNames.Saint_Kitts_and_Nevis]          = new PostalCodeGenerator_ForPattern("KN####"),
        [CountryNames.Saint_Lucia]                    = new PostalCodeGenerator_ForPattern("LC##"),
        [CountryNames.Saint_Vincent_and_the_Grenadines] = new PostalCodeGenerator_ForPattern("VC####"),
        [CountryNames.Samoa]                          = new PostalCodeGenerator_ForPattern("WS####"),
        [CountryNames.San_Marino]                     = new PostalCodeGenerator_ForPattern("4789#"),
        [CountryNames.Sao_Tome_and_Principe]        = None,
        [CountryNames.Saudi_Arabia]                   = Zip4,
        [CountryNames.Senegal]                        = N5,
        [CountryNames.Serbia]                         = N5,
        [CountryNames.Seychelles]                    = None,
        [CountryNames.Sierra_Leone]                   = None,
        [CountryNames.Singapore]                      = N6,
        [CountryNames.Slovakia]                       = new PostalCodeGenerator_ForCountry_Slovakia(),
        [CountryNames.Slovenia]                       = N4,
        [CountryNames.Solomon_Islands]               = None,
        [CountryNames.Somalia]                        = new PostalCodeGenerator_ForPattern("@@ #####"),
        [CountryNames.South_Africa]                   = N4,
        [CountryNames.South_Korea]                    = N5,
        [CountryNames.South_Sudan]                   = None,
        [CountryNames.Spain]                          = N5,
        [CountryNames.Sri_Lanka]                      = N5,
        [CountryNames.Sudan]                          = N5,
        [CountryNames.Suriname]                       = None,
        [CountryNames.Sweden]                         = Spaced3,
        [CountryNames.Switzerland]                    = N4,
        [CountryNames.Syria]                          = None,
        [CountryNames.Tajikistan]                     = N6,
        [CountryNames.Tanzania]                       = N5,
        [CountryNames.Thailand]                       = N5,
        [CountryNames.Timor_Leste]                   = None,
        [CountryNames.Togo]                           = None,
        [CountryNames.Tonga]                          = None,
        [CountryNames.Trinidad_and_Tobago]           = N6,
        [CountryNames.Tunisia]                        = N4,
        [CountryNames.Turkey]                         = N5,
        [CountryNames.Turkmenistan]                   = N6,
        [CountryNames.Tuvalu]                         = None,
        [CountryNames.Uganda]                         = None,
        [CountryNames.Ukraine]                        = N5,
        [CountryNames.United_Arab_Emirates]         = None,
        [CountryNames.United_Kingdom]                 = new PostalCodeGenerator_ForCountry_United_Kingdom(),
        [CountryNames.United_States]                  = Zip4,
        [CountryNames.Uruguay]                        = N5,
        [CountryNames.Uzbekistan]                     = N6,
        [CountryNames.Vanuatu]                        = None,
        [CountryNames.Vatican_City]                  = new PostalCodeGenerator_ForPattern("00120"),
        [CountryNames.Venezuela]                      = new PostalCodeGenerator_ForPattern("####-@"),
        [CountryNames.Vietnam]                        = N5,
        [CountryNames.Yemen]                          = None,
        [CountryNames.Zambia]                         = N5,
        [CountryNames.Zimbabwe]                       = None
    };

    #endregion

    #region Constructors

    /// <summary>
    /// Verifies coverage once, before the class is first used: every name in CountryNames.All must
    /// have a key in Formats. The check runs one way only, so keys in Formats that have no match in
    /// CountryNames.All pass unnoticed. An exception thrown here reaches callers as a
    /// TypeInitializationException wrapping the InvalidOperationException. The type then stays
    /// unusable for the rest of the process, so every later Create call fails as well.
    /// </summary>
    static PostalCodeGenerators () {
        // The loop stops at the first missing name, so when several names have no entry, each run
        // reports only one of them.
        foreach (var countryName in CountryNames.All) {
            if (!Formats.ContainsKey(countryName)) {
                throw new InvalidOperationException(countryName + " has no postal code format");
            }
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the stored shared generator and never builds a new one, so countries mapped to N4,
    /// for instance Austria and Australia, get the very same object back. Because the static
    /// constructor has already confirmed that all CountryNames.All entries exist, any name from
    /// that list is found here; other strings fall through to the exception. A null name is not
    /// handled here and reaches Dictionary.TryGetValue, which throws ArgumentNullException for a
    /// null key.
    /// </summary>
    public static PostalCodeGenerator Create (string countryName) {
        // TryGetValue looks up the name once and assigns the generator only when it is found; when
        // it is not found, format holds null and is not returned.
        if (Formats.TryGetValue(countryName, out var format)) {
            return format;
        }
        // Unknown names end here with an ArgumentException that carries the parameter name, and so
        // does a spelling that differs from a key only in case; there is no fallback generator.
        throw new ArgumentException(countryName + " is not a known country", nameof(countryName));
    }

    #endregion
}
