/*
 * Holds a fixed table of country-name strings and gathers them into one set that ignores letter
 * case when tested for membership. Each string is fetched once from StringCache when the class is
 * first used. All 195 properties are get-only, so the static initializer sets every value and none
 * changes afterward. Initializers run top to bottom, which fills every named property before All
 * is built from them at the end. Callers either read a single property or test a piece of text
 * against All.
 */
using Extensions;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Because the class is static it has no instances. Its type initializer runs once, on first access
/// to any member, and calls every StringCache getter below in the order the properties are
/// declared.
/// </summary>
public static class CountryNames
{
    /// <summary>
    /// Each auto-property initializer stores its result in a hidden backing field. Reading
    /// Afghanistan later returns that stored string and does not call GetString377 again.
    /// </summary>
    public static string Afghanistan { get; } = StringCache.GetString377();
    public static string Albania { get; } = StringCache.GetString378();
    public static string Algeria { get; } = StringCache.GetString379();
    public static string Andorra { get; } = StringCache.GetString380();
    public static string Angola { get; } = StringCache.GetString381();
    /// <summary>
    /// The underscores belong only to the C# identifier. The text returned is whatever GetString382
    /// yields and is not derived from the property name.
    /// </summary>
    public static string Antigua_and_Barbuda { get; } = StringCache.GetString382();
    public static string Argentina { get; } = StringCache.GetString383();
    public static string Armenia { get; } = StringCache.GetString384();
    public static string Australia { get; } = StringCache.GetString385();
    public static string Austria { get; } = StringCache.GetString386();
    public static string Azerbaijan { get; } = StringCache.GetString387();
    public static string Bahamas { get; } = StringCache.GetString388();
    public static string Bahrain { get; } = StringCache.GetString389();
    public static string Bangladesh { get; } = StringCache.GetString390();
    public static string Barbados { get; } = StringCache.GetString391();
    public static string Belarus { get; } = StringCache.GetString392();
    public static string Belgium { get; } = StringCache.GetString393();
    public static string Belize { get; } = StringCache.GetString394();
    public static string Benin { get; } = StringCache.GetString395();
    public static string Bhutan { get; } = StringCache.GetString396();
    public static string Bolivia { get; } = StringCache.GetString397();
    public static string Bosnia_and_Herzegovina { get; } = StringCache.GetString398();
    public static string Botswana { get; } = StringCache.GetString399();
    public static string Brazil { get; } = StringCache.GetString400();
    public static string Brunei { get; } = StringCache.GetString401();
    public static string Bulgaria { get; } = StringCache.GetString402();
    public static string Burkina_Faso { get; } = StringCache.GetString403();
    public static string Burundi { get; } = StringCache.GetString404();
    public static string Cabo_Verde { get; } = StringCache.GetString405();
    public static string Cambodia { get; } = StringCache.GetString406();
    public static string Cameroon { get; } = StringCache.GetString407();
    public static string Canada { get; } = StringCache.GetString408();
    public static string Central_African_Republic { get; } = StringCache.GetString409();
    public static string Chad { get; } = StringCache.GetString410();
    public static string Chile { get; } = StringCache.GetString411();
    public static string China { get; } = StringCache.GetString412();
    public static string Colombia { get; } = StringCache.GetString413();
    public static string Comoros { get; } = StringCache.GetString414();
    /// <summary>
    /// Congo (index 415) and Democratic_Republic_of_the_Congo (index 422) are separate properties
    /// with separate cache calls. Each adds its own element to All unless the two texts compare
    /// equal when case is ignored.
    /// </summary>
    public static string Congo { get; } = StringCache.GetString415();
    public static string Costa_Rica { get; } = StringCache.GetString416();
    /// <summary>
    /// As with the other underscored names, the identifier only labels the value, so punctuation in
    /// the stored text cannot be inferred from how this property is spelled.
    /// </summary>
    public static string Cote_d_Ivoire { get; } = StringCache.GetString417();
    public static string Croatia { get; } = StringCache.GetString418();
    public static string Cuba { get; } = StringCache.GetString419();
    public static string Cyprus { get; } = StringCache.GetString420();
    public static string Czech_Republic { get; } = StringCache.GetString421();
    public static string Democratic_Republic_of_the_Congo { get; } = StringCache.GetString422();
    public static string Denmark { get; } = StringCache.GetString423();
    public static string Djibouti { get; } = StringCache.GetString424();
    public static string Dominica { get; } = StringCache.GetString425();
    public static string Dominican_Republic { get; } = StringCache.GetString426();
    public static string Ecuador { get; } = StringCache.GetString427();
    public static string Egypt { get; } = StringCache.GetString428();
    public static string El_Salvador { get; } = StringCache.GetString429();
    public static string Equatorial_Guinea { get; } = StringCache.GetString430();
    public static string Eritrea { get; } = StringCache.GetString431();
    public static string Estonia { get; } = StringCache.GetString432();
    public static string Eswatini { get; } = StringCache.GetString433();
    public static string Ethiopia { get; } = StringCache.GetString434();
    public static string Fiji { get; } = StringCache.GetString435();
    public static string Finland { get; } = StringCache.GetString436();
    public static string France { get; } = StringCache.GetString437();
    public static string Gabon { get; } = StringCache.GetString438();
    public static string Gambia { get; } = StringCache.GetString439();
    public static string Georgia { get; } = StringCache.GetString440();
    public static string Germany { get; } = StringCache.GetString441();
    public static string Ghana { get; } = StringCache.GetString442();
    public static string Greece { get; } = StringCache.GetString443();
    public static string Grenada { get; } = StringCache.GetString444();
    public static string Guatemala { get; } = StringCache.GetString445();
    public static string Guinea { get; } = StringCache.GetString446();
    public static string Guinea_Bissau { get; } = StringCache.GetString447();
    public static string Guyana { get; } = StringCache.GetString448();
    public static string Haiti { get; } = StringCache.GetString449();
    public static string Honduras { get; } = StringCache.GetString450();
    public static string Hungary { get; } = StringCache.GetString451();
    public static string Iceland { get; } = StringCache.GetString452();
    public static string India { get; } = StringCache.GetString453();
    public static string Indonesia { get; } = StringCache.GetString454();
    public static string Iran { get; } = StringCache.GetString455();
    public static string Iraq { get; } = StringCache.GetString456();
    public static string Ireland { get; } = StringCache.GetString457();
    public static string Israel { get; } = StringCache.GetString458();
    public static string Italy { get; } = StringCache.GetString459();
    public static string Jamaica { get; } = StringCache.GetString460();
    public static string Japan { get; } = StringCache.GetString461();
    public static string Jordan { get; } = StringCache.GetString462();
    public static string Kazakhstan { get; } = StringCache.GetString463();
    public static string Kenya { get; } = StringCache.GetString464();
    public static string Kiribati { get; } = StringCache.GetString465();
    public static string Kosovo { get; } = StringCache.GetString466();
    public static string Kuwait { get; } = StringCache.GetString467();
    public static string Kyrgyzstan { get; } = StringCache.GetString468();
    public static string Laos { get; } = StringCache.GetString469();
    public static string Latvia { get; } = StringCache.GetString470();
    /// <summary>
    /// Lebanon takes its value from GetString284. Every other property uses one index from the run
    /// 377 to 570, in declaration order. Editing the index passed here changes only this entry and
    /// the matching element of All.
    /// </summary>
    public static string Lebanon { get; } = StringCache.GetString284();
    /// <summary>
    /// The run continues at 471 here, directly after Latvia's 470, so the sequence stays unbroken
    /// around the Lebanon entry.
    /// </summary>
    public static string Lesotho { get; } = StringCache.GetString471();
    public static string Liberia { get; } = StringCache.GetString472();
    public static string Libya { get; } = StringCache.GetString473();
    public static string Liechtenstein { get; } = StringCache.GetString474();
    public static string Lithuania { get; } = StringCache.GetString475();
    public static string Luxembourg { get; } = StringCache.GetString476();
    public static string Madagascar { get; } = StringCache.GetString477();
    public static string Malawi { get; } = StringCache.GetString478();
    public static string Malaysia { get; } = StringCache.GetString479();
    public static string Maldives { get; } = StringCache.GetString480();
    public static string Mali { get; } = StringCache.GetString481();
    public static string Malta { get; } = StringCache.GetString482();
    public static string Marshall_Islands { get; } = StringCache.GetString483();
    public static string Mauritania { get; } = StringCache.GetString484();
    public static string Mauritius { get; } = StringCache.GetString485();
    public static string Mexico { get; } = StringCache.GetString486();
    public static string Micronesia { get; } = StringCache.GetString487();
    public static string Moldova { get; } = StringCache.GetString488();
    public static string Monaco { get; } = StringCache.GetString489();
    public static string Mongolia { get; } = StringCache.GetString490();
    public static string Montenegro { get; } = StringCache.GetString491();
    public static string Morocco { get; } = StringCache.GetString492();
    public static string Mozambique { get; } = StringCache.GetString493();
    public static string Myanmar { get; } = StringCache.GetString494();
    public static string Namibia { get; } = StringCache.GetString495();
    public static string Nauru { get; } = StringCache.GetString496();
    public static string Nepal { get; } = StringCache.GetString497();
    public static string Netherlands { get; } = StringCache.GetString498();
    public static string New_Zealand { get; } = StringCache.GetString499();
    public static string Nicaragua { get; } = StringCache.GetString500();
    public static string Niger { get; } = StringCache.GetString501();
    public static string Nigeria { get; } = StringCache.GetString502();
    /// <summary>
    /// North_Korea and South_Korea below are listed separately in All. If their cached texts
    /// differed only in case, the set would keep just one of them.
    /// </summary>
    public static string North_Korea { get; } = StringCache.GetString503();
    public static string North_Macedonia { get; } = StringCache.GetString504();
    public static string Norway { get; } = StringCache.GetString505();
    public static string Oman { get; } = StringCache.GetString506();
    public static string Pakistan { get; } = StringCache.GetString507();
    public static string Palau { get; } = StringCache.GetString508();
    public static string Panama { get; } = StringCache.GetString509();
    public static string Papua_New_Guinea { get; } = StringCache.GetString510();
    public static string Paraguay { get; } = StringCache.GetString511();
    public static string Peru { get; } = StringCache.GetString512();
    public static string Philippines { get; } = StringCache.GetString513();
    public static string Poland { get; } = StringCache.GetString514();
    public static string Portugal { get; } = StringCache.GetString515();
    public static string Qatar { get; } = StringCache.GetString516();
    public static string Romania { get; } = StringCache.GetString517();
    public static string Russia { get; } = StringCache.GetString518();
    public static string Rwanda { get; } = StringCache.GetString519();
    public static string Saint_Kitts_and_Nevis { get; } = StringCache.GetString520();
    public static string Saint_Lucia { get; } = StringCache.GetString521();
    public static string Saint_Vincent_and_the_Grenadines { get; } = StringCache.GetString522();
    public static string Samoa { get; } = StringCache.GetString523();
    public static string San_Marino { get; } = StringCache.GetString524();
    public static string Sao_Tome_and_Principe { get; } = StringCache.GetString525();
    public static string Saudi_Arabia { get; } = StringCache.GetString526();
    public static string Senegal { get; } = StringCache.GetString527();
    public static string Serbia { get; } = StringCache.GetString528();
    public static string Seychelles { get; } = StringCache.GetString529();
    public static string Sierra_Leone { get; } = StringCache.GetString530();
    public static string Singapore { get; } = StringCache.GetString531();
    public static string Slovakia { get; } = StringCache.GetString532();
    public static string Slovenia { get; } = StringCache.GetString533();
    public static string Solomon_Islands { get; } = StringCache.GetString534();
    public static string Somalia { get; } = StringCache.GetString535();
    public static string South_Africa { get; } = StringCache.GetString536();
    public static string South_Korea { get; } = StringCache.GetString537();
    public static string South_Sudan { get; } = StringCache.GetString538();
    public static string Spain { get; } = StringCache.GetString539();
    public static string Sri_Lanka { get; } = StringCache.GetString540();
    public static string Sudan { get; } = StringCache.GetString541();
    public static string Suriname { get; } = StringCache.GetString542();
    public static string Sweden { get; } = StringCache.GetString543();
    public static string Switzerland { get; } = StringCache.GetString544();
    public static string Syria { get; } = StringCache.GetString545();
    public static string Tajikistan { get; } = StringCache.GetString546();
    public static string Tanzania { get; } = StringCache.GetString547();
    public static string Thailand { get; } = StringCache.GetString548();
    public static string Timor_Leste { get; } = StringCache.GetString549();
    public static string Togo { get; } = StringCache.GetString550();
    public static string Tonga { get; } = StringCache.GetString551();
    public static string Trinidad_and_Tobago { get; } = StringCache.GetString552();
    public static string Tunisia { get; } = StringCache.GetString553();
    public static string Turkey { get; } = StringCache.GetString554();
    public static string Turkmenistan { get; } = StringCache.GetString555();
    public static string Tuvalu { get; } = StringCache.GetString556();
    public static string Uganda { get; } = StringCache.GetString557();
    public static string Ukraine { get; } = StringCache.GetString558();
    public static string United_Arab_Emirates { get; } = StringCache.GetString559();
    public static string United_Kingdom { get; } = StringCache.GetString560();
    public static string United_States { get; } = StringCache.GetString561();
    public static string Uruguay { get; } = StringCache.GetString562();
    public static string Uzbekistan { get; } = StringCache.GetString563();
    public static string Vanuatu { get; } = StringCache.GetString564();
    public static string Vatican_City { get; } = StringCache.GetString565();
    public static string Venezuela { get; } = StringCache.GetString566();
    public static string Vietnam { get; } = StringCache.GetString567();
    public static string Yemen { get; } = StringCache.GetString568();
    public static string Zambia { get; } = StringCache.GetString569();
    /// <summary>
    /// Zimbabwe closes the run at 570. A new property needs its own initializer here and also an
    /// entry in the list passed to All, because All is built only from that explicit list and never
    /// discovers properties by itself.
    /// </summary>
    public static string Zimbabwe { get; } = StringCache.GetString570();

    /// <summary>
    /// All must stay declared after every property it lists. Static initializers run in textual
    /// order, so if it were moved above them it would read their backing fields while they still
    /// held null. FrozenSet.Create copies the listed values into a read-only set optimised for
    /// lookups, and the set cannot be changed after construction. With InvariantCultureIgnoreCase,
    /// Contains finds a stored value even when the lookup text differs from it only in letter case,
    /// with case matching done by invariant-culture rules rather than the current culture. Because
    /// equality is decided by that comparer, any two listed strings that differ only by case are
    /// stored once, so All holds 195 elements only if every cached value is distinct under it.
    /// </summary>
    public static System.Collections.Frozen.FrozenSet<string> All { get; } = System.Collections.Frozen.FrozenSet.Create(
        System.StringComparer.InvariantCultureIgnoreCase,
        [
            Afghanistan, Albania, Algeria, Andorra, Angola, Antigua_and_Barbuda,
            Argentina, Armenia, Australia, Austria, Azerbaijan, Bahamas, Bahrain,
            Bangladesh, Barbados, Belarus, Belgium, Belize, Benin, Bhutan, Bolivia,
            Bosnia_and_Herzegovina, Botswana, Brazil, Brunei, Bulgaria, Burkina_Faso,
            Burundi, Cabo_Verde, Cambodia, Cameroon, Canada, Central_African_Republic,
            Chad, Chile, China, Colombia, Comoros, Congo, Costa_Rica, Cote_d_Ivoire,
            Croatia, Cuba, Cyprus, Czech_Republic, Democratic_Republic_of_the_Congo,
            Denmark, Djibouti, Dominica, Dominican_Republic, Ecuador, Egypt,
            El_Salvador, Equatorial_Guinea, Eritrea, Estonia, Eswatini, Ethiopia,
            Fiji, Finland, France, Gabon, Gambia, Georgia, Germany, Ghana, Greece,
            Grenada, Guatemala, Guinea, Guinea_Bissau, Guyana, Haiti, Honduras,
            Hungary, Iceland, India, Indonesia, Iran, Iraq, Ireland, Israel, Italy,
            Jamaica, Japan, Jordan, Kazakhstan, Kenya, Kiribati, Kosovo, Kuwait,
            Kyrgyzstan, Laos, Latvia, Lebanon, Lesotho, Liberia, Libya, Liechtenstein,
            Lithuania, Luxembourg, Madagascar, Malawi, Malaysia, Maldives, Mali, Malta,
            Marshall_Islands, Mauritania, Mauritius, Mexico, Micronesia, Moldova,
            Monaco, Mongolia, Montenegro, Morocco, Mozambique, Myanmar, Namibia,
            Nauru, Nepal, Netherlands, New_Zealand, Nicaragua, Niger, Nigeria,
            North_Korea, North_Macedonia, Norway, Oman, Pakistan, Palau, Panama,
            Papua_New_Guinea, Paraguay, Peru, Philippines, Poland, Portugal, Qatar,
            Romania, Russia, Rwanda, Saint_Kitts_and_Nevis, Saint_Lucia,
            Saint_Vincent_and_the_Grenadines, Samoa, San_Marino, Sao_Tome_and_Principe,
            Saudi_Arabia, Senegal, Serbia, Seychelles, Sierra_Leone, Singapore,
            Slovakia, Slovenia, Solomon_Islands, Somalia, South_Africa, South_Korea,
            South_Sudan, Spain, Sri_Lanka, Sudan, Suriname, Sweden, Switzerland,
            Syria, Tajikistan, Tanzania, Thailand, Timor_Leste, Togo, Tonga,
            Trinidad_and_Tobago, Tunisia, Turkey, Turkmenistan, Tuvalu, Uganda,
            Ukraine, United_Arab_Emirates, United_Kingdom, United_States, Uruguay,
            Uzbekistan, Vanuatu, Vatican_City, Venezuela, Vietnam, Yemen, Zambia,
            Zimbabwe,
        ]);
}
