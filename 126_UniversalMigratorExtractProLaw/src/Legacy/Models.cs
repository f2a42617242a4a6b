/*
 * Defines immutable record models for rows read from tables in the LIFETIME schema of a legacy
 * database, along with the code that turns those rows into records. Each record type has a private
 * Parser that reads named columns from a DataReaderParserContext into required init-only
 * properties. Each also has a static ListAsync that passes a fixed SELECT and that Parser to
 * LegacyParser.ListAsync, which returns the resulting async stream. Activity rows point at
 * activity codes and components through the SS_CODINTKEY value, and activity codes point at
 * categories through SS_ACCTINTKEY. Two static helpers translate coded column values into
 * ActivityType and ControlType, falling back to Unknown for anything unlisted.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

/// <summary>
/// One charge row from LIFETIME.SSACCTGS, holding both actual and billed quantities and prices plus
/// the ids of its matter, user, invoice and activity component.
/// </summary>
internal record Activity : LegacyRecord<string>
{
	/// <summary>
	/// Declaring the copy constructor below removes the implicit parameterless constructor, so this
	/// explicit one is what lets Parser create instances with an object initializer.
	/// </summary>
	public Activity()
	{
	}

#pragma warning disable SA1201
	/// <summary>
	/// Records use this constructor to clone themselves in with-expressions, and
	/// SetsRequiredMembers lets it satisfy the required properties without an initializer. Every
	/// property must be copied here; one left out would keep its default value in every clone.
	/// </summary>
	[SetsRequiredMembers]
	protected Activity(Activity original)
		: base(original)
	{
		this.ReferenceCode = original.ReferenceCode;
		this.MatterId = original.MatterId;
		this.UserId = original.UserId;
		this.InvoiceId = original.InvoiceId;
		this.ActivityComponentId = original.ActivityComponentId;
		this.Stage = original.Stage;
		this.Date = original.Date;
		this.ActualUnitPrice = original.ActualUnitPrice;
		this.ActualUnits = original.ActualUnits;
		this.SubTotal = original.SubTotal;
		this.Discount = original.Discount;
		this.BilledTotal = original.BilledTotal;
		this.BilledUnitPrice = original.BilledUnitPrice;
		this.BilledUnits = original.BilledUnits;
		this.Description = original.Description;
		this.TaskCode = original.TaskCode;
		this.ActivityCode = original.ActivityCode;
	}
#pragma warning restore SA1201

	/// <summary>
	/// Unlike the other ids here, this is a long, read with TryParseLong from REF_CODE.
	/// </summary>
	public required long ReferenceCode { get; init; }

	public required string MatterId { get; init; }

	public required string UserId { get; init; }

	public required string InvoiceId { get; init; }

	public required string ActivityComponentId { get; init; }

	public required ActivityStage Stage { get; init; }

	public required DateTime Date { get; init; }

	public required decimal ActualUnitPrice { get; init; }

	public required decimal ActualUnits { get; init; }

	public required decimal SubTotal { get; init; }

	public required decimal Discount { get; init; }

	public required decimal BilledTotal { get; init; }

	public required decimal BilledUnitPrice { get; init; }

	public required decimal BilledUnits { get; init; }

	public required string Description { get; init; }

	/// <summary>
	/// Required but nullable: an initializer must set TaskCode and ActivityCode, but null is an
	/// accepted value.
	/// </summary>
	public required string? TaskCode { get; init; }

	public required string? ActivityCode { get; init; }

	/// <summary>
	/// The net amount is clamped at zero. For example, SubTotal 100 with Discount 25 gives 75,
	/// while Discount 120 gives -20, which becomes 0.
	/// </summary>
	public decimal Total_Old => decimal.Max(0M, this.SubTotal - this.Discount);

	/// <summary>
	/// Total_Old never drops below zero, so this is true exactly when Discount is at least
	/// SubTotal, as in the 120-against-100 case.
	/// </summary>
	public bool IsFree => this.Total_Old <= 0M;

	/// <summary>
	/// Adds the description to the data that the base debugger display builder already produces.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);

	/// <summary>
	/// Builds an Activity from one row. Every column read here must also appear in the SELECT in
	/// ListAsync. SS_CODINTKEY fills ActivityComponentId and matches the Id of both
	/// ActivityComponent and ActivityCode, and SS_CODECDE matches ActivityCode.ReferenceCode.
	/// </summary>
	private static Activity Parser(DataReaderParserContext Context)
	{
		// Stage and the invoice id are read before the initializer; Stage is whatever
		// ActivityStages.Parse returns for the raw stage text.
		var stage = ActivityStages.Parse(Context.TryParseString("SS_ACTGSTAGE", true));
		var invoiceID = Context.TryParseString("SS_BLLGINVC", true);
		return new()
		{
			Id = Context.TryParseString("INTERNALKEY", true),
			ReferenceCode = Context.TryParseLong("REF_CODE"),
			MatterId = Context.TryParseString("SS_MTTRINTKEY", true),
			UserId = Context.TryParseString("SS_USERINTKEY", true),
			InvoiceId = invoiceID,
			ActivityComponentId = Context.TryParseString("SS_CODINTKEY", true),
			TaskCode = Context.TryParseString("SS_TSKCINTKEY", true),
			ActivityCode = Context.TryParseString("SS_CODECDE", true),
			Stage = stage,
			Date = Context.TryParseDateTime("SS_CHRGDATE"),
			ActualUnitPrice = Context.TryParseDecimal("SS_CHRGPRICE"),
			ActualUnits = Context.TryParseDecimal("SS_CHRGUNIT"),
			SubTotal = Context.TryParseDecimal("SS_OFSUBTOTAL"),
			Discount = Context.TryParseDecimal("SS_OFDISCOUNT"),
			BilledUnits = Context.TryParseDecimal("SS_BLLGUNIT"),
			BilledUnitPrice = Context.TryParseDecimal("SS_BLLGPRICE"),
			BilledTotal = Context.TryParseDecimal("SS_OFSUBTOTAL"),
			Description = Context.TryParseString("SS_DESCTXT1", true),
		};
	}

	/// <summary>
	/// Streams every row of LIFETIME.SSACCTGS with no filter, and passes Token through to
	/// LegacyParser.ListAsync.
	/// </summary>
	public static IAsyncEnumerable<Activity> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string query = @"SELECT INTERNALKEY, REF_CODE, SS_ACTGSTAGE, SS_MTTRINTKEY, SS_USERINTKEY, SS_BLLGINVC, SS_CODINTKEY, SS_TSKCINTKEY, SS_CODECDE, SS_CHRGDATE, SS_CHRGPRICE, SS_CHRGUNIT, SS_OFSUBTOTAL, SS_OFDISCOUNT, SS_BLLGPRICE, SS_BLLGUNIT, SS_OFSUBTOTAL, SS_DESCTXT1
FROM LIFETIME.SSACCTGS";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}

	/// <summary>
	/// Produces text like "Activity { Id = ..., ReferenceCode = ... }". The space before the
	/// closing brace is added only when PrintMembers reports that it wrote something, and this
	/// override always returns true.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(Activity));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Appends "Name = value" pairs, writing a leading comma only when the base record wrote its
	/// own members first. A null string such as TaskCode appends nothing, which leaves "TaskCode =
	/// ". The computed Total_Old and IsFree are also listed, so the output shows the clamped total.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(this.ReferenceCode));
		builder.Append(" = ");
		builder.Append(this.ReferenceCode.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.MatterId));
		builder.Append(" = ");
		builder.Append(this.MatterId);

		builder.Append(", ");
		builder.Append(nameof(this.UserId));
		builder.Append(" = ");
		builder.Append(this.UserId);

		builder.Append(", ");
		builder.Append(nameof(this.InvoiceId));
		builder.Append(" = ");
		builder.Append(this.InvoiceId);

		builder.Append(", ");
		builder.Append(nameof(this.ActivityComponentId));
		builder.Append(" = ");
		builder.Append(this.ActivityComponentId);

		builder.Append(", ");
		builder.Append(nameof(this.Stage));
		builder.Append(" = ");
		builder.Append(this.Stage.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.Date));
		builder.Append(" = ");
		builder.Append(this.Date.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.ActualUnitPrice));
		builder.Append(" = ");
		builder.Append(this.ActualUnitPrice.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.ActualUnits));
		builder.Append(" = ");
		builder.Append(this.ActualUnits.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.SubTotal));
		builder.Append(" = ");
		builder.Append(this.SubTotal.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.Discount));
		builder.Append(" = ");
		builder.Append(this.Discount.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.BilledTotal));
		builder.Append(" = ");
		builder.Append(this.BilledTotal.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.BilledUnitPrice));
		builder.Append(" = ");
		builder.Append(this.BilledUnitPrice.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.BilledUnits));
		builder.Append(" = ");
		builder.Append(this.BilledUnits.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.Description));
		builder.Append(" = ");
		builder.Append(this.Description);

		builder.Append(", ");
		builder.Append(nameof(this.TaskCode));
		builder.Append(" = ");
		builder.Append(this.TaskCode);

		builder.Append(", ");
		builder.Append(nameof(this.ActivityCode));
		builder.Append(" = ");
		builder.Append(this.ActivityCode);

		builder.Append(", ");
		builder.Append(nameof(this.Total_Old));
		builder.Append(" = ");
		builder.Append(this.Total_Old.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.IsFree));
		builder.Append(" = ");
		builder.Append(this.IsFree.ToString());

		return true;
	}
}

/// <summary>
/// One row of LIFETIME.SSACTVCD keyed by SS_CODINTKEY, holding its code text, description and the
/// id of its category.
/// </summary>
internal record ActivityCode : LegacyRecord<string>
{
	public ActivityCode()
	{
	}

#pragma warning disable SA1201
	/// <summary>
	/// Clones the record for with-expressions; each property added to ActivityCode must also be
	/// copied here.
	/// </summary>
	[SetsRequiredMembers]
	protected ActivityCode(ActivityCode original)
		: base(original)
	{
		this.ReferenceCode = original.ReferenceCode;
		this.Description = original.Description;
		this.ActivityCategoryId = original.ActivityCategoryId;
	}
#pragma warning restore SA1201

	public required string ReferenceCode { get; init; }

	public required string Description { get; init; }

	/// <summary>
	/// Holds the SS_ACCTINTKEY value, which ActivityCodeCategory uses as its Id.
	/// </summary>
	public required string? ActivityCategoryId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);

	/// <summary>
	/// Maps four columns of SSACTVCD; the same SS_CODINTKEY column supplies ActivityComponent.Id,
	/// so both records share keys.
	/// </summary>
	private static ActivityCode Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseString("SS_CODINTKEY", true),
			ReferenceCode = Context.TryParseString("SS_CODECDE", true),
			Description = Context.TryParseString("SS_DESCTXT", true),
			ActivityCategoryId = Context.TryParseString("SS_ACCTINTKEY", true),
		};
	}

	/// <summary>
	/// Reads the same table as ActivityComponent.ListAsync but selects the description and category
	/// columns instead of subject, type and rate.
	/// </summary>
	public static IAsyncEnumerable<ActivityCode> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string query = @"SELECT SS_CODINTKEY, SS_CODECDE, SS_DESCTXT, SS_ACCTINTKEY
FROM LIFETIME.SSACTVCD";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(ActivityCode));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// A null ActivityCategoryId prints as "ActivityCategoryId = " with nothing after it.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(this.ReferenceCode));
		builder.Append(" = ");
		builder.Append(this.ReferenceCode);

		builder.Append(", ");
		builder.Append(nameof(this.Description));
		builder.Append(" = ");
		builder.Append(this.Description);

		builder.Append(", ");
		builder.Append(nameof(this.ActivityCategoryId));
		builder.Append(" = ");
		builder.Append(this.ActivityCategoryId);

		return true;
	}
}

/// <summary>
/// One row of LIFETIME.SSACCTVC, identified by SS_ACCTINTKEY and described by SS_NAME.
/// </summary>
internal record ActivityCodeCategory : LegacyRecord<string>
{
	public ActivityCodeCategory()
	{
	}

#pragma warning disable SA1201
	[SetsRequiredMembers]
	protected ActivityCodeCategory(ActivityCodeCategory original)
		: base(original)
	{
		// Only Description is copied here; the base constructor copies the inherited members such
		// as Id.
		this.Description = original.Description;
	}
#pragma warning restore SA1201

	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);

	private static ActivityCodeCategory Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseString("SS_ACCTINTKEY", true),
			Description = Context.TryParseString("SS_NAME", true),
		};
	}

	public static IAsyncEnumerable<ActivityCodeCategory> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string query = @"SELECT SS_ACCTINTKEY, SS_NAME
FROM LIFETIME.SSACCTVC";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(ActivityCodeCategory));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(this.Description));
		builder.Append(" = ");
		builder.Append(this.Description);

		return true;
	}
}

/// <summary>
/// Converts the single-letter SS_CODETYPE code into ActivityType.
/// </summary>
internal static class ActivityTypes
{
	/// <summary>
	/// Only the first character matters, and case is ignored. For example, "time" is cut to "t",
	/// uppercased to "T", and gives Time; null, empty text or an unlisted letter such as "Q" gives
	/// Unknown.
	/// </summary>
	public static ActivityType Parse(string? Input)
	{
		// For null input the null-conditional comparison is false, so Substring never runs on null
		// and the switch sees null.
		if (Input?.Length > 1)
#pragma warning disable CA1866
			Input = Input.Substring(0, 1);
#pragma warning restore CA1866

		return Input?.ToUpperInvariant() switch
		{
			"S" => ActivityType.Cost_Soft,
			"H" => ActivityType.Cost_Hard,
			"T" => ActivityType.Time,
			"I" => ActivityType.Interest,
			"X" => ActivityType.Tax,
			_ => ActivityType.Unknown,
		};
	}
}

/// <summary>
/// A second view of LIFETIME.SSACTVCD, sharing the SS_CODINTKEY id with ActivityCode, that carries
/// the subject, activity type and item rate.
/// </summary>
internal record ActivityComponent : LegacyRecord<string>
{
	public ActivityComponent()
	{
	}

#pragma warning disable SA1201
	/// <summary>
	/// Clones the record for with-expressions; each property added to ActivityComponent must also
	/// be copied here.
	/// </summary>
	[SetsRequiredMembers]
	protected ActivityComponent(ActivityComponent original)
		: base(original)
	{
		this.ReferenceCode = original.ReferenceCode;
		this.Subject = original.Subject;
		this.ActivityType = original.ActivityType;
		this.Rate = original.Rate;
	}
#pragma warning restore SA1201

	public required string ReferenceCode { get; init; }

	public required string Subject { get; init; }

	public required ActivityType ActivityType { get; init; }

	/// <summary>
	/// Nullable: Parser passes the SS_CITEMRATE decimal through ZeroIsNull before storing it here.
	/// </summary>
	public required decimal? Rate { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ReferenceCode, this.Subject);

	private static ActivityComponent Parser(DataReaderParserContext Context)
	{
		// The raw type text is read first and then mapped by ActivityTypes.Parse inside the
		// initializer.
		var activityType = Context.TryParseString("SS_CODETYPE", true);
		return new()
		{
			Id = Context.TryParseString("SS_CODINTKEY", true),
			ReferenceCode = Context.TryParseString("SS_CODECDE", true),
			Subject = Context.TryParseString("SS_SUBJECT", true),
			ActivityType = ActivityTypes.Parse(activityType),
			Rate = Context.TryParseDecimal("SS_CITEMRATE").ZeroIsNull(),
		};
	}

	/// <summary>
	/// Streams every SSACTVCD row with the subject, type and rate columns that Parser reads.
	/// </summary>
	public static IAsyncEnumerable<ActivityComponent> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string Query = @"SELECT SS_CODINTKEY, SS_CODECDE, SS_SUBJECT, SS_CODETYPE, SS_CITEMRATE
FROM LIFETIME.SSACTVCD";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(ActivityComponent));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Calling ToString on a null Rate yields an empty string, so a missing rate prints as "Rate =
	/// ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(this.ReferenceCode));
		builder.Append(" = ");
		builder.Append(this.ReferenceCode);

		builder.Append(", ");
		builder.Append(nameof(this.Subject));
		builder.Append(" = ");
		builder.Append(this.Subject);

		builder.Append(", ");
		builder.Append(nameof(this.ActivityType));
		builder.Append(" = ");
		builder.Append(this.ActivityType.ToString());

		builder.Append(", ");
		builder.Append(nameof(this.Rate));
		builder.Append(" = ");
		builder.Append(this.Rate.ToString());

		return true;
	}
}

/// <summary>
/// Converts a numeric control code into ControlType.
/// </summary>
internal static class ControlTypes
{
	/// <summary>
	/// Codes 1 through 13 each map to one control kind; for example, 10 gives Money. Anything else,
	/// such as 0, 14 or a negative value, gives Unknown.
	/// </summary>
	public static ControlType Parse(long Input)
		=> Input switch
		{
			1 => ControlType.TextLine_Small,
			2 => ControlType.TextLine_Medium,
			3 => ControlType.TextLine_Large,
			4 => ControlType.Date,
			5 => ControlType.DateTime,
			6 => ControlType.TextArea,
			7 => ControlType.Picklist_Custom,
			8 => ControlType.Checkbox,
			9 => ControlType.Number,
			10 => ControlType.Money,
			11 => ControlType.SSN,
			12 => ControlType.Phone,
			13 => ControlType.Picklist_Contact,
			_ => ControlType.Unknown,
		};
}
