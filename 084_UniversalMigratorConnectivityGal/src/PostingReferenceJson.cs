/*
 * Immutable posting account record that can nest sub-accounts of its own type into a tree; only
 * its name goes into the debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Represents a posting account. 
/// </summary>
public record PostingReferenceJson : JsonBase
{
	public string AccountType
	{
		get;
		init;
	} = "";

	public string AccountUsageType
	{
		get;
		init;
	} = "";

	/// <summary>
	/// This property has no initializer, like DepartmentId, Name, ParentGLAccountId and UserId, so
	/// it stays null when unset, unlike the strings that default to empty.
	/// </summary>
	public string BankAccountId
	{
		get;
		init;
	}

	public string Category
	{
		get;
		init;
	} = "";

	public string CostCenter
	{
		get;
		init;
	} = "";

	public string DepartmentId
	{
		get;
		init;
	}

	public string Description
	{
		get;
		init;
	} = "";

	public long ExtraFlags
	{
		get;
		init;
	} = 0;

	public string Name
	{
		get;
		init;
	}

	public string ParentGLAccountId
	{
		get;
		init;
	}

	public bool ShowInHelp
	{
		get;
		init;
	} = false;

	public long Status
	{
		get;
		init;
	} = 0;

	/// <summary>
	/// Each entry is itself a PostingReferenceJson, so trees of any depth fit; starts empty.
	/// </summary>
	public ImmutableList<PostingReferenceJson> SubAccounts
	{
		get;
		init;
	} = ImmutableList.Create<PostingReferenceJson>();

	public string UserId
	{
		get;
		init;
	}

	public decimal Value1
	{
		get;
		init;
	} = 0m;

	public decimal Value2
	{
		get;
		init;
	} = 0m;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}
