/*
 * Defines the five card types three ways: a raw code, its RegionalizedString text from AsText, and
 * a view name, with GetView turning a text back into the view name.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

public static class CardTypes
{
	/// <summary>
	/// The text forms are built after the codes they read; moving them above would pass null to
	/// AsText.
	/// </summary>
	static CardTypes()
	{
		Person = "Person";
		Business = "Business";
		Company = "Company";
		Government = "GovernmentAgency";
		Trust = "Trust";
		PersonText = Person.AsText();
		BusinessText = Business.AsText();
		CompanyText = Company.AsText();
		GovernmentText = Government.AsText();
		TrustText = Trust.AsText();
		PersonView = "Person";
		BusinessView = "BusinessOrFund";
		CompanyView = "Company";
		GovernmentView = "GovernmentAgencies";
		TrustView = "Trust";
	}
	public static String Person { get; }
	public static String Business { get; }
	public static String Company { get; }
	public static String Government { get; }
	public static String Trust { get; }
	public static RegionalizedString PersonText { get; }
	public static RegionalizedString BusinessText { get; }
	public static RegionalizedString CompanyText { get; }
	public static RegionalizedString GovernmentText { get; }
	public static RegionalizedString TrustText { get; }
	public static String PersonView { get; }
	public static String BusinessView { get; }
	public static String CompanyView { get; }
	public static String GovernmentView { get; }
	public static String TrustView { get; }

	/// <summary>
	/// Compares the input against each text in turn, e.g. a match on BusinessText returns
	/// "BusinessOrFund"; blank input and input matching no type both end as an empty string, the
	/// latter through the ?? fallback.
	/// </summary>
	public static String GetView(String Input) =>
		(PersonText.Equals(Input) ?
		PersonView :
		(BusinessText.Equals(Input) ?
		BusinessView :
		(CompanyText.Equals(Input) ?
		CompanyView :
		(GovernmentText.Equals(Input) ?
		GovernmentView :
		(TrustText.Equals(Input) ?
		TrustView :
		(Input.IsBlank() ?
		"" :
		(String?)null)))))) ?? "";
}
