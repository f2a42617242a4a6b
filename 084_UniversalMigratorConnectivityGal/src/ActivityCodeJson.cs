/*
 * Holds one activity code as an immutable record: billing flags, unit rate and markup amounts, tax
 * and account text, summary settings, its name and description, and a modified time. Every
 * property is init-only over a private readonly field, so values are fixed once object
 * initialization ends, and later changes go through with-expressions. The constructor gives the
 * string fields a shared default text. The debugger display shows Name and Description.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Being a record, equality and hashing cover every instance field below plus those of JsonBase, so
/// two codes are equal only when all flags, amounts, strings and Modified match.
/// </summary>
public record ActivityCodeJson : JsonBase
{
	private readonly bool allowTaskBasedBilling;

	private readonly string defaultTaxBilled;

	private readonly string description;

	private readonly long extraFlags;

	private readonly decimal fixedUnitRateAmount;

	private readonly string gLAccountId;

	private readonly bool isTrustAdministrationFee;

	private readonly decimal markupAsPercent;

	/// <summary>
	/// The constructor does not set this, so it stays DateTime.MinValue unless an initializer
	/// supplies it; the bool, long and decimal fields likewise stay false or zero.
	/// </summary>
	private readonly DateTime modified;

	private readonly string name;

	private readonly long status;

	private readonly string summarizeOnBill;

	private readonly bool summarizeHard;

	private readonly bool useForExpenseEntries;

	private readonly bool useForTimeEntries;

	private readonly bool useMarkup;

	private readonly bool useQuantityRateCalc;

	private readonly bool useSpecialFee;

	public bool AllowTaskBasedBilling
	{
		get
		{
			return allowTaskBasedBilling;
		}
		init
		{
			allowTaskBasedBilling = value;
		}
	}

	public string DefaultTaxBilled
	{
		get
		{
			return defaultTaxBilled;
		}
		init
		{
			defaultTaxBilled = value;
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

	public long ExtraFlags
	{
		get
		{
			return extraFlags;
		}
		init
		{
			extraFlags = value;
		}
	}

	public decimal FixedUnitRateAmount
	{
		get
		{
			return fixedUnitRateAmount;
		}
		init
		{
			fixedUnitRateAmount = value;
		}
	}

	public string GLAccountId
	{
		get
		{
			return gLAccountId;
		}
		init
		{
			gLAccountId = value;
		}
	}

	public bool IsTrustAdministrationFee
	{
		get
		{
			return isTrustAdministrationFee;
		}
		init
		{
			isTrustAdministrationFee = value;
		}
	}

	public decimal MarkupAsPercent
	{
		get
		{
			return markupAsPercent;
		}
		init
		{
			markupAsPercent = value;
		}
	}

	public DateTime Modified
	{
		get
		{
			return modified;
		}
		init
		{
			modified = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		init
		{
			name = value;
		}
	}

	public long Status
	{
		get
		{
			return status;
		}
		init
		{
			status = value;
		}
	}

	public string SummarizeOnBill
	{
		get
		{
			return summarizeOnBill;
		}
		init
		{
			summarizeOnBill = value;
		}
	}

	public bool SummarizeHard
	{
		get
		{
			return summarizeHard;
		}
		init
		{
			summarizeHard = value;
		}
	}

	public bool UseForExpenseEntries
	{
		get
		{
			return useForExpenseEntries;
		}
		init
		{
			useForExpenseEntries = value;
		}
	}

	public bool UseForTimeEntries
	{
		get
		{
			return useForTimeEntries;
		}
		init
		{
			useForTimeEntries = value;
		}
	}

	public bool UseMarkup
	{
		get
		{
			return useMarkup;
		}
		init
		{
			useMarkup = value;
		}
	}

	public bool UseQuantityRateCalc
	{
		get
		{
			return useQuantityRateCalc;
		}
		init
		{
			useQuantityRateCalc = value;
		}
	}

	public bool UseSpecialFee
	{
		get
		{
			return useSpecialFee;
		}
		init
		{
			useSpecialFee = value;
		}
	}

	// <AdditionalMembers>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Extends the builder returned by the base override, adding Name to its Data part and
		// Description to its Postfix part.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Description);
	}
	// </AdditionalMembers>

	public ActivityCodeJson()
	{
		// Only the five string fields get StringResources.DefaultText. Object initializers run
		// after this body, so any value they give replaces it, and strings left unset keep
		// DefaultText instead of the field default.
		defaultTaxBilled = StringResources.DefaultText;
		description = StringResources.DefaultText;
		gLAccountId = StringResources.DefaultText;
		name = StringResources.DefaultText;
		summarizeOnBill = StringResources.DefaultText;
	}
}
