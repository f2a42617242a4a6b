/*
 * Holds one postal or contact address as an immutable record: street lines, city, state, zip,
 * region and country, name parts and title, company and division, and category, type, usage and
 * alias labels. All twenty properties are strings, init-only over private readonly fields, and the
 * constructor gives each the same default text. The debugger display shows only Address1.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Record equality covers all twenty fields and those of JsonBase, compared as exact strings, so
/// addresses differing only in Alias or in the letter case of City are unequal.
/// </summary>
public record AddressJson : JsonBase
{
	private readonly string address1;

	private readonly string address2;

	private readonly string addressCategory;

	private readonly string addressType;

	private readonly string addressUsage;

	private readonly string alias;

	private readonly string city;

	private readonly string company;

	private readonly string country;

	private readonly string description;

	private readonly string division;

	private readonly string first;

	private readonly string last;

	private readonly string middle;

	private readonly string region;

	private readonly string state;

	private readonly string suffix;

	private readonly string title;

	private readonly string zip;

	/// <summary>
	/// This is a plain string, not a flag; nothing here restricts what text it holds.
	/// </summary>
	private readonly string companyOrIndividual;

	public string Address1
	{
		get
		{
			return address1;
		}
		// Init-only: this can be assigned in an object initializer or a with-expression, after
		// which the record stays fixed; every other property follows the same pattern.
		init
		{
			address1 = value;
		}
	}

	public string Address2
	{
		get
		{
			return address2;
		}
		init
		{
			address2 = value;
		}
	}

	public string AddressCategory
	{
		get
		{
			return addressCategory;
		}
		init
		{
			addressCategory = value;
		}
	}

	public string AddressType
	{
		get
		{
			return addressType;
		}
		init
		{
			addressType = value;
		}
	}

	public string AddressUsage
	{
		get
		{
			return addressUsage;
		}
		init
		{
			addressUsage = value;
		}
	}

	public string Alias
	{
		get
		{
			return alias;
		}
		init
		{
			alias = value;
		}
	}

	public string City
	{
		get
		{
			return city;
		}
		init
		{
			city = value;
		}
	}

	public string Company
	{
		get
		{
			return company;
		}
		init
		{
			company = value;
		}
	}

	public string Country
	{
		get
		{
			return country;
		}
		init
		{
			country = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		init
		{
			description = value;
		}
	}

	public string Division
	{
		get
		{
			return division;
		}
		init
		{
			division = value;
		}
	}

	public string First
	{
		get
		{
			return first;
		}
		init
		{
			first = value;
		}
	}

	public string Last
	{
		get
		{
			return last;
		}
		init
		{
			last = value;
		}
	}

	public string Middle
	{
		get
		{
			return middle;
		}
		init
		{
			middle = value;
		}
	}

	public string Region
	{
		get
		{
			return region;
		}
		init
		{
			region = value;
		}
	}

	public string State
	{
		get
		{
			return state;
		}
		init
		{
			state = value;
		}
	}

	public string Suffix
	{
		get
		{
			return suffix;
		}
		init
		{
			suffix = value;
		}
	}

	public string Title
	{
		get
		{
			return title;
		}
		init
		{
			title = value;
		}
	}

	public string Zip
	{
		get
		{
			return zip;
		}
		init
		{
			zip = value;
		}
	}

	public string CompanyOrIndividual
	{
		get
		{
			return companyOrIndividual;
		}
		init
		{
			companyOrIndividual = value;
		}
	}

	// <AdditionalMembers>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds only Address1 to the Data part of the base display, so two addresses that share a
		// first line look alike in the debugger.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Address1);
	}
	// </AdditionalMembers>

	public AddressJson()
	{
		// Every field starts at StringResources.DefaultText. Initializer values are assigned
		// afterwards and replace it, so a partly filled address keeps DefaultText rather than null
		// in the fields left out.
		address1 = StringResources.DefaultText;
		address2 = StringResources.DefaultText;
		addressCategory = StringResources.DefaultText;
		addressType = StringResources.DefaultText;
		addressUsage = StringResources.DefaultText;
		alias = StringResources.DefaultText;
		city = StringResources.DefaultText;
		company = StringResources.DefaultText;
		country = StringResources.DefaultText;
		description = StringResources.DefaultText;
		division = StringResources.DefaultText;
		first = StringResources.DefaultText;
		last = StringResources.DefaultText;
		middle = StringResources.DefaultText;
		region = StringResources.DefaultText;
		state = StringResources.DefaultText;
		suffix = StringResources.DefaultText;
		title = StringResources.DefaultText;
		zip = StringResources.DefaultText;
		companyOrIndividual = StringResources.DefaultText;
	}
}
