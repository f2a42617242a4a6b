/*
 * Represents one matter row from a legacy database as an immutable record and builds it from a
 * data reader. ListAsync passes a query text and the private Parser to LegacyParser.ListAsync,
 * which hands Parser a DataReaderParserContext. Parser reads each property through that context.
 * It uses the key as both Id and ReferenceCode and collects 70 numbered values into Custom_Values.
 * Equals, GetHashCode, PrintMembers and the copy constructor each walk every property in declared
 * order, so a new property has to be added to all four as well as to Parser.
 */
using System.Text;

namespace UniversalMigrator.Extract.FilePro.Legacy;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal partial record Matter : LegacyRecord<string>
{
	/// <summary>
	/// Parser fills this with the same key string it uses for Id, so the two match on every parsed
	/// row. Like every required property here, it must be set in an object initializer unless the
	/// copy constructor is used.
	/// </summary>
	public required string ReferenceCode
	{
		get => field;
		init;
	}
	
	public required string Subject
	{
		get => field;
		init;
	}
	
	public required string Description
	{
		get => field;
		init;
	}
	
	public required string ContactId
	{
		get => field;
		init;
	}
	
	public required string PracticeAreaId
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// Parser reads this with the same TryParseString form as the other text fields, passing true
	/// as the second argument.
	/// </summary>
	public required string Lookup
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// A plain bool filled by TryParseBool, so there is no way to mark it as unknown. The same
	/// holds for IsArchived, Custom_Matter_CostAgreeSigned and Custom_IsPrivate.
	/// </summary>
	public required bool IsActive
	{
		get => field;
		init;
	}
	
	public required bool IsArchived
	{
		get => field;
		init;
	}
	
	public required string FileManager
	{
		get => field;
		init;
	}
	
	public required string FileOwner
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// Nullable. Parser passes the parsed value through OldIsNull before storing it, and the other
	/// DateTime? properties go through the same step.
	/// </summary>
	public required DateTime? Date_Opened
	{
		get => field;
		init;
	}
	
	public required DateTime? Date_Closed
	{
		get => field;
		init;
	}
	
	public required DateTime? Custom_Date_LastActive
	{
		get => field;
		init;
	}
	
	public required DateTime? Custom_Date_StatuteOfLimiation
	{
		get => field;
		init;
	}
	
	public required string Custom_MatterContact_Title
	{
		get => field;
		init;
	}
	
	public required string Custom_MatterContact_LastName
	{
		get => field;
		init;
	}
	
	public required string Custom_MatterContact_FirstName
	{
		get => field;
		init;
	}
	
	public required string Custom_ContactId_Billing
	{
		get => field;
		init;
	}
	
	public required string Custom_Jurisdiction
	{
		get => field;
		init;
	}
	
	public required string Custom_ArchiveCode
	{
		get => field;
		init;
	}
	
	public required bool Custom_Matter_CostAgreeSigned
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// Parser passes the parsed decimal through ZeroIsNull before storing it. This is the only
	/// property that uses that helper.
	/// </summary>
	public required decimal? Custom_Matter_CostAgreeAmount
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// The only DateOnly property. Parser reads it with TryParseDateOnly and then passes it through
	/// OldIsNull, like the DateTime? fields.
	/// </summary>
	public required DateOnly? Custom_Matter_CostAgreeDate
	{
		get => field;
		init;
	}
	
	public required bool Custom_IsPrivate
	{
		get => field;
		init;
	}
	
	public required string Custom_ArchivedByUserReferenceCode
	{
		get => field;
		init;
	}
	
	public required string Address_1_Street_1
	{
		get => field;
		init;
	}
	
	public required string Address_1_Street_2
	{
		get => field;
		init;
	}
	
	public required string Address_1_City
	{
		get => field;
		init;
	}
	
	public required string Address_1_Region
	{
		get => field;
		init;
	}
	
	public required string Address_1_Postal
	{
		get => field;
		init;
	}
	
	public required string Address_Mail_AttentionTo
	{
		get => field;
		init;
	}
	
	public required string Address_Mail_Street_1
	{
		get => field;
		init;
	}
	
	public required string Address_Mail_Street_2
	{
		get => field;
		init;
	}
	
	public required string Address_Mail_Street_3
	{
		get => field;
		init;
	}
	
	public required string Address_Bill_AttentionTo
	{
		get => field;
		init;
	}
	
	public required string Address_Bill_Street_1
	{
		get => field;
		init;
	}
	
	public required string Address_Bill_Street_2
	{
		get => field;
		init;
	}
	
	public required string Address_Bill_Street_3
	{
		get => field;
		init;
	}
	
	public required string Phone_Home
	{
		get => field;
		init;
	}
	
	public required string Phone_Work
	{
		get => field;
		init;
	}
	
	public required string Phone_Mobile
	{
		get => field;
		init;
	}
	
	public required string Phone_Fax
	{
		get => field;
		init;
	}
	
	public required string Email
	{
		get => field;
		init;
	}
	
	/// <summary>
	/// Parser fills this with keys 1 through 70, one entry for each numbered column. Because the
	/// dictionary is immutable, copies made by the copy constructor share the same instance without
	/// risk of one copy changing the other.
	/// </summary>
	public required ImmutableDictionary<long, string> Custom_Values
	{
		get => field;
		init;
	}

	/// <summary>
	/// Returns the base builder's result unchanged, so the debugger display shows no
	/// Matter-specific properties.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Turns the current reader row into a Matter. It makes one Context call for each property,
	/// picking TryParseString, TryParseBool, TryParseDateTime, TryParseDateOnly or TryParseDecimal
	/// to match the property type. ListAsync passes this method as the row delegate, so any column
	/// it reads must appear in the query text there.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context)
	{
		// The key is read only once. The same string is then stored in both Id and ReferenceCode,
		// so both properties are guaranteed to hold the same value.
		var key = Context.TryParseString(Legacy.Matter.D(68724), true);
		var values = new Dictionary<long, string>();
		// The counter runs from 1 to 70 inclusive, so the dictionary ends with exactly 70 entries.
		// The int counter widens to the long key type on its own.
		for (var counter = 1; counter <= 70; counter++)
		{
			// The column argument is D(72408) with the counter appended as text. For counter 12,
			// that is the string from D(72408) followed by "12". Each counter is distinct, so the
			// indexer never overwrites an entry.
			values[counter] = Context.TryParseString(Legacy.Matter.D(72408) + counter, true);
		}

		// This object initializer must set every required property. The parameterless constructor
		// does not carry SetsRequiredMembers, so leaving one out is a compile error, not a default
		// value.
		return new Matter
		{
			Id = key,
			ReferenceCode = key,
			Lookup = Context.TryParseString(Legacy.Matter.D(62528), true),
			Subject = Context.TryParseString(Legacy.Matter.D(70872), true),
			Description = Context.TryParseString(Legacy.Matter.D(72627), true),
			PracticeAreaId = Context.TryParseString(Legacy.Matter.D(72509), true),
			ContactId = Context.TryParseString(Legacy.Matter.D(38364), true),
			Custom_Values = values.ToImmutableDictionary(),
			IsActive = Context.TryParseBool(Legacy.Matter.D(70776)),
			IsArchived = Context.TryParseBool(Legacy.Matter.D(36940)),
			FileManager = Context.TryParseString(Legacy.Matter.D(41219), true),
			FileOwner = Context.TryParseString(Legacy.Matter.D(36555), true),
			Date_Opened = Context.TryParseDateTime(Legacy.Matter.D(34529)).OldIsNull(),
			Date_Closed = Context.TryParseDateTime(Legacy.Matter.D(57120)).OldIsNull(),
			Custom_Date_LastActive = Context.TryParseDateTime(Legacy.Matter.D(33637)).OldIsNull(),
			Custom_Date_StatuteOfLimiation = Context.TryParseDateTime(Legacy.Matter.D(60175)).OldIsNull(),
			Custom_ContactId_Billing = Context.TryParseString(Legacy.Matter.D(57915), true),
			Custom_Jurisdiction = Context.TryParseString(Legacy.Matter.D(58624), true),
			Custom_ArchiveCode = Context.TryParseString(Legacy.Matter.D(49946), true),
			Custom_MatterContact_Title = Context.TryParseString(Legacy.Matter.D(33480), true),
			Custom_MatterContact_LastName = Context.TryParseString(Legacy.Matter.D(57380), true),
			Custom_MatterContact_FirstName = Context.TryParseString(Legacy.Matter.D(41326), true),
			Custom_Matter_CostAgreeSigned = Context.TryParseBool(Legacy.Matter.D(69824)),
			Custom_Matter_CostAgreeAmount = Context.TryParseDecimal(Legacy.Matter.D(36905)).ZeroIsNull(),
			Custom_Matter_CostAgreeDate = Context.TryParseDateOnly(Legacy.Matter.D(38040)).OldIsNull(),
			Custom_IsPrivate = Context.TryParseBool(Legacy.Matter.D(43096)),
			Custom_ArchivedByUserReferenceCode = Context.TryParseString(Legacy.Matter.D(45103), true),
			Address_1_Street_1 = Context.TryParseString(Legacy.Matter.D(67056), true),
			Address_1_Street_2 = Context.TryParseString(Legacy.Matter.D(72541), true),
			Address_1_City = Context.TryParseString(Legacy.Matter.D(59024), true),
			Address_1_Region = Context.TryParseString(Legacy.Matter.D(58654), true),
			Address_1_Postal = Context.TryParseString(Legacy.Matter.D(36308), true),
			Address_Mail_AttentionTo = Context.TryParseString(Legacy.Matter.D(37872), true),
			Address_Mail_Street_1 = Context.TryParseString(Legacy.Matter.D(35248), true),
			Address_Mail_Street_2 = Context.TryParseString(Legacy.Matter.D(35143), true),
			Address_Mail_Street_3 = Context.TryParseString(Legacy.Matter.D(48881), true),
			Address_Bill_AttentionTo = Context.TryParseString(Legacy.Matter.D(65741), true),
			Address_Bill_Street_1 = Context.TryParseString(Legacy.Matter.D(59296), true),
			Address_Bill_Street_2 = Context.TryParseString(Legacy.Matter.D(63899), true),
			Address_Bill_Street_3 = Context.TryParseString(Legacy.Matter.D(65036), true),
			Phone_Home = Context.TryParseString(Legacy.Matter.D(39083), true),
			Phone_Work = Context.TryParseString(Legacy.Matter.D(65620), true),
			Phone_Mobile = Context.TryParseString(Legacy.Matter.D(73033), true),
			Phone_Fax = Context.TryParseString(Legacy.Matter.D(44765), true),
			Email = Context.TryParseString(Legacy.Matter.D(49294), true),
		};
	}

	/// <summary>
	/// Returns the sequence produced by LegacyParser.ListAsync. ConnectionString and ConnectionType
	/// pick the database, and Token is passed through unchanged with a default of none.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query text comes from D with a fixed argument and is not built from any parameter.
		var sql = Legacy.Matter.D(69528);
		// Parser is passed as a method group. LegacyParser.ListAsync decides when to call it.
		return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	/// <summary>
	/// Builds the text as two leading pieces from D, then the members, a space and a closing brace.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(Legacy.Matter.D(63937));
		builder.Append(Legacy.Matter.D(36809));
		// This PrintMembers override always returns true, so the space before '}' is always
		// written.
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes one label and value pair for every property, in declared order. Each label comes from
	/// D, and the first one is written directly after the base members and their separator.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator from D(36760) is written only when the base class wrote something. This
		// keeps the text from starting with a stray separator.
		if (base.PrintMembers(builder))
			builder.Append(Legacy.Matter.D(36760));

		builder.Append(Legacy.Matter.D(36024));
		builder.Append(ReferenceCode);
		builder.Append(Legacy.Matter.D(52210));
		builder.Append(Subject);
		builder.Append(Legacy.Matter.D(42418));
		builder.Append(Description);
		builder.Append(Legacy.Matter.D(62887));
		builder.Append(ContactId);
		builder.Append(Legacy.Matter.D(63161));
		builder.Append(PracticeAreaId);
		builder.Append(Legacy.Matter.D(61019));
		builder.Append(Lookup);
		builder.Append(Legacy.Matter.D(57807));
		builder.Append(IsActive);
		builder.Append(Legacy.Matter.D(57602));
		builder.Append(IsArchived);
		builder.Append(Legacy.Matter.D(58347));
		builder.Append(FileManager);
		builder.Append(Legacy.Matter.D(58232));
		builder.Append(FileOwner);
		builder.Append(Legacy.Matter.D(57982));
		// Nullable values go through Append(object), and a null appends nothing. A missing date
		// therefore leaves its label followed directly by the next label.
		builder.Append(Date_Opened);
		builder.Append(Legacy.Matter.D(63000));
		builder.Append(Date_Closed);
		builder.Append(Legacy.Matter.D(62850));
		builder.Append(Custom_Date_LastActive);
		builder.Append(Legacy.Matter.D(4964));
		builder.Append(Custom_Date_StatuteOfLimiation);
		builder.Append(Legacy.Matter.D(5022));
		builder.Append(Custom_MatterContact_Title);
		builder.Append(Legacy.Matter.D(5377));
		builder.Append(Custom_MatterContact_LastName);
		builder.Append(Legacy.Matter.D(5457));
		builder.Append(Custom_MatterContact_FirstName);
		builder.Append(Legacy.Matter.D(5327));
		builder.Append(Custom_ContactId_Billing);
		builder.Append(Legacy.Matter.D(5292));
		builder.Append(Custom_Jurisdiction);
		builder.Append(Legacy.Matter.D(5332));
		builder.Append(Custom_ArchiveCode);
		builder.Append(Legacy.Matter.D(5320));
		// Appending a bool writes True or False.
		builder.Append(Custom_Matter_CostAgreeSigned);
		builder.Append(Legacy.Matter.D(5397));
		builder.Append(Custom_Matter_CostAgreeAmount);
		builder.Append(Legacy.Matter.D(52292));
		builder.Append(Custom_Matter_CostAgreeDate);
		builder.Append(Legacy.Matter.D(57502));
		builder.Append(Custom_IsPrivate);
		builder.Append(Legacy.Matter.D(62080));
		builder.Append(Custom_ArchivedByUserReferenceCode);
		builder.Append(Legacy.Matter.D(62248));
		builder.Append(Address_1_Street_1);
		builder.Append(Legacy.Matter.D(62029));
		builder.Append(Address_1_Street_2);
		builder.Append(Legacy.Matter.D(5063));
		builder.Append(Address_1_City);
		builder.Append(Legacy.Matter.D(5277));
		builder.Append(Address_1_Region);
		builder.Append(Legacy.Matter.D(5300));
		builder.Append(Address_1_Postal);
		builder.Append(Legacy.Matter.D(4267));
		builder.Append(Address_Mail_AttentionTo);
		builder.Append(Legacy.Matter.D(5046));
		builder.Append(Address_Mail_Street_1);
		builder.Append(Legacy.Matter.D(5324));
		builder.Append(Address_Mail_Street_2);
		builder.Append(Legacy.Matter.D(5272));
		builder.Append(Address_Mail_Street_3);
		builder.Append(Legacy.Matter.D(5079));
		builder.Append(Address_Bill_AttentionTo);
		builder.Append(Legacy.Matter.D(5062));
		builder.Append(Address_Bill_Street_1);
		builder.Append(Legacy.Matter.D(5273));
		builder.Append(Address_Bill_Street_2);
		builder.Append(Legacy.Matter.D(5196));
		builder.Append(Address_Bill_Street_3);
		builder.Append(Legacy.Matter.D(4171));
		builder.Append(Phone_Home);
		builder.Append(Legacy.Matter.D(4210));
		builder.Append(Phone_Work);
		builder.Append(Legacy.Matter.D(4156));
		builder.Append(Phone_Mobile);
		builder.Append(Legacy.Matter.D(4069));
		builder.Append(Phone_Fax);
		builder.Append(Legacy.Matter.D(4080));
		builder.Append(Email);
		builder.Append(Legacy.Matter.D(5257));
		// The dictionary goes through Append(object), which writes the dictionary's own ToString
		// result, not a list of its 70 entries.
		builder.Append(Custom_Values);
		// Always true, whatever was written, which is why ToString always adds the trailing space.
		return true;
	}

	/// <summary>
	/// Combines the base hash with every property hash, in the same order that Equals compares
	/// them.
	/// </summary>
	public override int GetHashCode()
	{
		// Each step multiplies the running value by -1521134295 and adds the next property's hash,
		// so swapping two values gives a different result. Null strings and null nullables hash
		// through the default comparer. String hashes in .NET are randomized per process, so these
		// values must not be persisted or compared across runs.
		return (((((((((((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PracticeAreaId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Lookup)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsArchived)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileManager)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileOwner)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Opened)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Closed)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Custom_Date_LastActive)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Custom_Date_StatuteOfLimiation)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_MatterContact_Title)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_MatterContact_LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_MatterContact_FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_ContactId_Billing)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_Jurisdiction)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_ArchiveCode)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Custom_Matter_CostAgreeSigned)) * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Custom_Matter_CostAgreeAmount)) * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(Custom_Matter_CostAgreeDate)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Custom_IsPrivate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_ArchivedByUserReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_1_Street_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_1_Street_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_1_City)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_1_Region)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_1_Postal)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Mail_AttentionTo)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Mail_Street_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Mail_Street_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Mail_Street_3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Bill_AttentionTo)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Bill_Street_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Bill_Street_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Bill_Street_3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Home)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Work)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Mobile)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Fax)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<ImmutableDictionary<long, string>>.Default.GetHashCode(Custom_Values);
	}

	/// <summary>
	/// Value equality over the base state and every Matter property. It must stay in step with
	/// GetHashCode, because equal records need equal hashes.
	/// </summary>
	public virtual bool Equals(Matter? other)
	{
		// ReferenceEquals returns early for the same instance. After that, other's properties are
		// read only once base.Equals has returned true, so base.Equals must reject a null other.
		// Strings compare ordinally by content. Custom_Values is compared with the default
		// comparer, which for ImmutableDictionary is reference identity. Two records therefore
		// match on that property only when they share one dictionary instance, as copies made by
		// the copy constructor do.
		return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string>.Default.Equals(Subject, other.Subject) && EqualityComparer<string>.Default.Equals(Description, other.Description) && EqualityComparer<string>.Default.Equals(ContactId, other.ContactId) && EqualityComparer<string>.Default.Equals(PracticeAreaId, other.PracticeAreaId) && EqualityComparer<string>.Default.Equals(Lookup, other.Lookup) && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive) && EqualityComparer<bool>.Default.Equals(IsArchived, other.IsArchived) && EqualityComparer<string>.Default.Equals(FileManager, other.FileManager) && EqualityComparer<string>.Default.Equals(FileOwner, other.FileOwner) && EqualityComparer<DateTime?>.Default.Equals(Date_Opened, other.Date_Opened) && EqualityComparer<DateTime?>.Default.Equals(Date_Closed, other.Date_Closed) && EqualityComparer<DateTime?>.Default.Equals(Custom_Date_LastActive, other.Custom_Date_LastActive) && EqualityComparer<DateTime?>.Default.Equals(Custom_Date_StatuteOfLimiation, other.Custom_Date_StatuteOfLimiation) && EqualityComparer<string>.Default.Equals(Custom_MatterContact_Title, other.Custom_MatterContact_Title) && EqualityComparer<string>.Default.Equals(Custom_MatterContact_LastName, other.Custom_MatterContact_LastName) && EqualityComparer<string>.Default.Equals(Custom_MatterContact_FirstName, other.Custom_MatterContact_FirstName) && EqualityComparer<string>.Default.Equals(Custom_ContactId_Billing, other.Custom_ContactId_Billing) && EqualityComparer<string>.Default.Equals(Custom_Jurisdiction, other.Custom_Jurisdiction) && EqualityComparer<string>.Default.Equals(Custom_ArchiveCode, other.Custom_ArchiveCode) && EqualityComparer<bool>.Default.Equals(Custom_Matter_CostAgreeSigned, other.Custom_Matter_CostAgreeSigned) && EqualityComparer<decimal?>.Default.Equals(Custom_Matter_CostAgreeAmount, other.Custom_Matter_CostAgreeAmount) && EqualityComparer<DateOnly?>.Default.Equals(Custom_Matter_CostAgreeDate, other.Custom_Matter_CostAgreeDate) && EqualityComparer<bool>.Default.Equals(Custom_IsPrivate, other.Custom_IsPrivate) && EqualityComparer<string>.Default.Equals(Custom_ArchivedByUserReferenceCode, other.Custom_ArchivedByUserReferenceCode) && EqualityComparer<string>.Default.Equals(Address_1_Street_1, other.Address_1_Street_1) && EqualityComparer<string>.Default.Equals(Address_1_Street_2, other.Address_1_Street_2) && EqualityComparer<string>.Default.Equals(Address_1_City, other.Address_1_City) && EqualityComparer<string>.Default.Equals(Address_1_Region, other.Address_1_Region) && EqualityComparer<string>.Default.Equals(Address_1_Postal, other.Address_1_Postal) && EqualityComparer<string>.Default.Equals(Address_Mail_AttentionTo, other.Address_Mail_AttentionTo) && EqualityComparer<string>.Default.Equals(Address_Mail_Street_1, other.Address_Mail_Street_1) && EqualityComparer<string>.Default.Equals(Address_Mail_Street_2, other.Address_Mail_Street_2) && EqualityComparer<string>.Default.Equals(Address_Mail_Street_3, other.Address_Mail_Street_3) && EqualityComparer<string>.Default.Equals(Address_Bill_AttentionTo, other.Address_Bill_AttentionTo) && EqualityComparer<string>.Default.Equals(Address_Bill_Street_1, other.Address_Bill_Street_1) && EqualityComparer<string>.Default.Equals(Address_Bill_Street_2, other.Address_Bill_Street_2) && EqualityComparer<string>.Default.Equals(Address_Bill_Street_3, other.Address_Bill_Street_3) && EqualityComparer<string>.Default.Equals(Phone_Home, other.Phone_Home) && EqualityComparer<string>.Default.Equals(Phone_Work, other.Phone_Work) && EqualityComparer<string>.Default.Equals(Phone_Mobile, other.Phone_Mobile) && EqualityComparer<string>.Default.Equals(Phone_Fax, other.Phone_Fax) && EqualityComparer<string>.Default.Equals(Email, other.Email) && EqualityComparer<ImmutableDictionary<long, string>>.Default.Equals(Custom_Values, other.Custom_Values);
	}

	/// <summary>
	/// SetsRequiredMembers tells the compiler this constructor assigns every required property.
	/// That lets with-expressions, which create the copy through this constructor, build a Matter
	/// without an object initializer.
	/// </summary>
	[SetsRequiredMembers]
	protected Matter(Matter original) : base(original)
	{
		// The copy is shallow. Strings and the Custom_Values dictionary are shared by reference,
		// and since all of them are immutable, a later with-expression on either record cannot
		// affect the other.
		ReferenceCode = original.ReferenceCode;
		Subject = original.Subject;
		Description = original.Description;
		ContactId = original.ContactId;
		PracticeAreaId = original.PracticeAreaId;
		Lookup = original.Lookup;
		IsActive = original.IsActive;
		IsArchived = original.IsArchived;
		FileManager = original.FileManager;
		FileOwner = original.FileOwner;
		Date_Opened = original.Date_Opened;
		Date_Closed = original.Date_Closed;
		Custom_Date_LastActive = original.Custom_Date_LastActive;
		Custom_Date_StatuteOfLimiation = original.Custom_Date_StatuteOfLimiation;
		Custom_MatterContact_Title = original.Custom_MatterContact_Title;
		Custom_MatterContact_LastName = original.Custom_MatterContact_LastName;
		Custom_MatterContact_FirstName = original.Custom_MatterContact_FirstName;
		Custom_ContactId_Billing = original.Custom_ContactId_Billing;
		Custom_Jurisdiction = original.Custom_Jurisdiction;
		Custom_ArchiveCode = original.Custom_ArchiveCode;
		Custom_Matter_CostAgreeSigned = original.Custom_Matter_CostAgreeSigned;
		Custom_Matter_CostAgreeAmount = original.Custom_Matter_CostAgreeAmount;
		Custom_Matter_CostAgreeDate = original.Custom_Matter_CostAgreeDate;
		Custom_IsPrivate = original.Custom_IsPrivate;
		Custom_ArchivedByUserReferenceCode = original.Custom_ArchivedByUserReferenceCode;
		Address_1_Street_1 = original.Address_1_Street_1;
		Address_1_Street_2 = original.Address_1_Street_2;
		Address_1_City = original.Address_1_City;
		Address_1_Region = original.Address_1_Region;
		Address_1_Postal = original.Address_1_Postal;
		Address_Mail_AttentionTo = original.Address_Mail_AttentionTo;
		Address_Mail_Street_1 = original.Address_Mail_Street_1;
		Address_Mail_Street_2 = original.Address_Mail_Street_2;
		Address_Mail_Street_3 = original.Address_Mail_Street_3;
		Address_Bill_AttentionTo = original.Address_Bill_AttentionTo;
		Address_Bill_Street_1 = original.Address_Bill_Street_1;
		Address_Bill_Street_2 = original.Address_Bill_Street_2;
		Address_Bill_Street_3 = original.Address_Bill_Street_3;
		Phone_Home = original.Phone_Home;
		Phone_Work = original.Phone_Work;
		Phone_Mobile = original.Phone_Mobile;
		Phone_Fax = original.Phone_Fax;
		Email = original.Email;
		Custom_Values = original.Custom_Values;
	}

	/// <summary>
	/// This constructor lacks SetsRequiredMembers, so anyone calling it must set every required
	/// property in an object initializer, as Parser does.
	/// </summary>
	public Matter() : base()
	{
	}
}
