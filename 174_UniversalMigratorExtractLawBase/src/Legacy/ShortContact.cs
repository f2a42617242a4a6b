using UniversalMigrator;

namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// Short contact info record with email address.
/// </summary>
internal record ShortContact : DisplayRecord
{
	/// <summary>
	/// Only IsCompany has no null placeholder. A bool defaults to false, which means an individual.
	/// </summary>
	private readonly bool isCompany;
	private readonly string name;
	private readonly string title;
	private readonly string phone;
	private readonly string fax;
	private readonly string address;
	private readonly string email;

	/// <summary>
	/// Is this a company (true) or individual (false).
	/// </summary>
	public bool IsCompany
	{
		get
		{
			return isCompany;
		}
		init
		{
			isCompany = value;
		}
	}
	/// <summary>
	/// Name of the contact.
	/// </summary>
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
	/// <summary>
	/// Title/position of the contact.
	/// </summary>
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
	/// <summary>
	/// Phone number.
	/// </summary>
	public string Phone
	{
		get
		{
			return phone;
		}
		init
		{
			phone = value;
		}
	}
	/// <summary>
	/// Fax number.
	/// </summary>
	public string Fax
	{
		get
		{
			return fax;
		}
		init
		{
			fax = value;
		}
	}
	/// <summary>
	/// Physical address.
	/// </summary>
	public string Address
	{
		get
		{
			return address;
		}
		init
		{
			address = value;
		}
	}
	/// <summary>
	/// Email address.
	/// </summary>
	public string Email
	{
		get
		{
			return email;
		}
		init
		{
			email = value;
		}
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger view shows Name as data and Email as postfix, so contacts with the same
		// name can still be told apart.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email);
	}

	/// <summary>
	/// null! silences the non-nullable warnings. Properties not set in an initializer stay null at
	/// run time.
	/// </summary>
	public ShortContact()
	{
		name = null!;
		title = null!;
		phone = null!;
		fax = null!;
		address = null!;
		email = null!;
	}
}
