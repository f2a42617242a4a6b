/*
 * Loads user accounts from the legacy gen_user table as immutable records holding name, contact,
 * address and phone details plus active and attorney flags. ListAsync passes a whole-table query
 * and the row Parser to LegacyParser.ListAsync, which streams one record per row. The parser picks
 * columns by name, so it is the single place that ties legacy column names to these properties.
 * ToString and PrintMembers turn a record into text, listing members in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
/// Id holds the legacy UserRecNumber key. Every other property is required, so any new property
/// must also be set in Parser, or the object creation there will not compile.
/// </summary>
internal record User : LegacyRecord<long>, IEquatable<User>
{
	public required string UserName { get; init; }
	/// <summary>
	/// Read from UserActive through TryParseBool and shown as the enabled status in the debugger
	/// display.
	/// </summary>
	public required bool IsActive { get; init; }
	public required string First_Name { get; init; }
	public required string Middle_Name { get; init; }
	public required string Last_Name { get; init; }
	public required string Extra_Name { get; init; }
	public required string Description { get; init; }
	public required string Email { get; init; }
	/// <summary>
	/// Read from UserAttorney through TryParseBool and kept independent of the Firm text.
	/// </summary>
	public required bool Attorney { get; init; }
	public required string Firm { get; init; }
	public required string Address1 { get; init; }
	public required string Address2 { get; init; }
	public required string City { get; init; }
	/// <summary>
	/// Region and PostalCode hold the legacy UserState and UserZip columns under neutral names.
	/// </summary>
	public required string Region { get; init; }
	public required string PostalCode { get; init; }
	public required string Country { get; init; }
	public required string Initials { get; init; }
	/// <summary>
	/// Home and work numbers keep their area codes in separate properties, while the fax number has
	/// no area code property, matching the columns Parser reads.
	/// </summary>
	public required string Phone_Home_AreaCode { get; init; }
	public required string Phone_Home_Number { get; init; }
	public required string Phone_Work_AreaCode { get; init; }
	public required string Phone_Work_Number { get; init; }
	public required string Phone_Fax_Number { get; init; }

	#region Parser.
	/// <summary>
	/// Adds the three name parts as data, IsActive as the enabled status and Email as the postfix,
	/// after whatever the base display contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[] { First_Name, Middle_Name, Last_Name })
			.Status.IsEnabled(IsActive).Postfix.Add(Email);
	}

	/// <summary>
	/// Maps one gen_user row by column name, so the order of these assignments does not matter.
	/// UserNameSuffix becomes Extra_Name and UserRecNumber becomes Id.
	/// </summary>
	private static User Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong( /*strlit:start*/ "UserRecNumber" /*strlit:end*/),
			UserName = Context.TryParseString( /*strlit:start*/ "UserName" /*strlit:end*/),
			IsActive = Context.TryParseBool( /*strlit:start*/ "UserActive" /*strlit:end*/),
			First_Name = Context.TryParseString( /*strlit:start*/ "UserFirstName" /*strlit:end*/),
			Last_Name = Context.TryParseString( /*strlit:start*/ "UserLastName" /*strlit:end*/),
			Middle_Name = Context.TryParseString( /*strlit:start*/ "UserMiddleName" /*strlit:end*/),
			Extra_Name = Context.TryParseString( /*strlit:start*/ "UserNameSuffix" /*strlit:end*/),
			Description = Context.TryParseString( /*strlit:start*/ "UserDescription" /*strlit:end*/),
			Email = Context.TryParseString( /*strlit:start*/ "UserEmail" /*strlit:end*/),
			Attorney = Context.TryParseBool( /*strlit:start*/ "UserAttorney" /*strlit:end*/),
			Firm = Context.TryParseString( /*strlit:start*/ "UserFirm" /*strlit:end*/),
			Address1 = Context.TryParseString( /*strlit:start*/ "UserAddress1" /*strlit:end*/),
			Address2 = Context.TryParseString( /*strlit:start*/ "UserAddress2" /*strlit:end*/),
			City = Context.TryParseString( /*strlit:start*/ "UserCity" /*strlit:end*/),
			Region = Context.TryParseString( /*strlit:start*/ "UserState" /*strlit:end*/),
			PostalCode = Context.TryParseString( /*strlit:start*/ "UserZip" /*strlit:end*/),
			Country = Context.TryParseString( /*strlit:start*/ "UserCountry" /*strlit:end*/),
			Initials = Context.TryParseString( /*strlit:start*/ "UserInitials" /*strlit:end*/),
			Phone_Home_AreaCode = Context.TryParseString( /*strlit:start*/ "UserPhoneHomeArea" /*strlit:end*/),
			Phone_Home_Number = Context.TryParseString( /*strlit:start*/ "UserPhoneHome" /*strlit:end*/),
			Phone_Work_AreaCode = Context.TryParseString( /*strlit:start*/ "UserPhoneWorkArea" /*strlit:end*/),
			Phone_Work_Number = Context.TryParseString( /*strlit:start*/ "UserPhoneWork" /*strlit:end*/),
			Phone_Fax_Number = Context.TryParseString( /*strlit:start*/ "UserPhoneFax" /*strlit:end*/)
		};
	}

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// SELECT * returns every column of gen_user, and Parser reads only the ones it names.
		// Extra columns have no effect here, but a renamed column must also be renamed in Parser.
		var SQL = /*strlit:start*/ "SELECT * FROM gen_user" /*strlit:end*/;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
	#endregion Parser.

	#region Printing.
	/// <summary>
	/// Builds text of the form User { members }, with the member list supplied by PrintMembers
	/// between the braces.
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(/*strlit:start*/ nameof(User)/*strlit:end*/);
		Builder.Append(' ');
		Builder.Append('{');
		// PrintMembers in this record always returns true, so a space always comes before the
		// closing brace.
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma follows base output only when the base printed members, so the list does not
		// start with a stray separator.
		if (base.PrintMembers(builder)) builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "UserName = " /*strlit:end*/);
		builder.Append(UserName);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "IsActive = " /*strlit:end*/);
		// Booleans are written through bool.ToString, so they appear as True or False.
		builder.Append(IsActive.ToString());
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "First_Name = " /*strlit:end*/);
		builder.Append(First_Name);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Middle_Name = " /*strlit:end*/);
		builder.Append(Middle_Name);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Last_Name = " /*strlit:end*/);
		builder.Append(Last_Name);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Extra_Name = " /*strlit:end*/);
		builder.Append(Extra_Name);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Description = " /*strlit:end*/);
		builder.Append(Description);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Email = " /*strlit:end*/);
		builder.Append(Email);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Attorney = " /*strlit:end*/);
		// Attorney is printed the same way as IsActive, as True or False.
		builder.Append(Attorney.ToString());
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Firm = " /*strlit:end*/);
		builder.Append(Firm);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Address1 = " /*strlit:end*/);
		builder.Append(Address1);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Address2 = " /*strlit:end*/);
		builder.Append(Address2);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "City = " /*strlit:end*/);
		builder.Append(City);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Region = " /*strlit:end*/);
		builder.Append(Region);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "PostalCode = " /*strlit:end*/);
		builder.Append(PostalCode);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Country = " /*strlit:end*/);
		builder.Append(Country);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Initials = " /*strlit:end*/);
		builder.Append(Initials);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Phone_Home_AreaCode = " /*strlit:end*/);
		builder.Append(Phone_Home_AreaCode);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Phone_Home_Number = " /*strlit:end*/);
		builder.Append(Phone_Home_Number);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Phone_Work_AreaCode = " /*strlit:end*/);
		builder.Append(Phone_Work_AreaCode);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Phone_Work_Number = " /*strlit:end*/);
		builder.Append(Phone_Work_Number);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Phone_Fax_Number = " /*strlit:end*/);
		builder.Append(Phone_Fax_Number);
		// Returning true tells ToString that members were written, so it pads the closing brace
		// with a space.
		return true;
	}
	#endregion Printing.
}
