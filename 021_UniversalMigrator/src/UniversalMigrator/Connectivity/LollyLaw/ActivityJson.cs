namespace UniversalMigrator.Connectivity.LollyLaw;

using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Represents a JSON data transfer object for an activity in LollyLaw.
/// </summary>
public record ActivityJson : AuditBase<long>, IEquatable<ActivityJson>
{
	/// <summary>
	/// Gets the contact associated with the activity.
	/// </summary>
	public IdReferenceJson<long> Contact { get; init; }
	/// <summary>
	/// Gets the matter associated with the activity.
	/// </summary>
	public IdReferenceJson<long> Matter { get; init; }
	/// <summary>
	/// Gets the user associated with the activity.
	/// </summary>
	public IdReferenceJson<long> User { get; init; }
	/// <summary>
	/// Gets the account ID associated with the activity.
	/// </summary>
	public long? AccountId { get; init; }
	/// <summary>
	/// Gets the type of the activity.
	/// </summary>
	public string ActivityType { get; init; }
	/// <summary>
	/// Gets the expense category of the activity.
	/// </summary>
	public string ExpenseCategory { get; init; }
	/// <summary>
	/// Gets the amount associated with the activity.
	/// </summary>
	public decimal? Amount { get; init; }
	/// <summary>
	/// Gets the rate associated with the activity.
	/// </summary>
	public decimal? Rate { get; init; }
	/// <summary>
	/// Gets the total associated with the activity.
	/// </summary>
	public decimal? Total { get; init; }
	/// <summary>
	/// Gets the bill date of the activity.
	/// </summary>
	public DateTimeOffset? BillDate { get; init; }
	/// <summary>
	/// Gets the client note associated with the activity.
	/// </summary>
	public string ClientNote { get; init; }
	/// <summary>
	/// Gets the description of the activity.
	/// </summary>
	public string Description { get; init; }
	/// <summary>
	/// Gets the duration of the activity.
	/// </summary>
	public long? Duration { get; init; }
	/// <summary>
	/// Gets the invoice ID associated with the activity.
	/// </summary>
	public long? InvoiceId { get; init; }
	/// <summary>
	/// Gets a value indicating whether the activity is an all-day event.
	/// </summary>
	public bool? IsAllDay { get; init; }
	/// <summary>
	/// Gets the location of the activity.
	/// </summary>
	public string Location { get; init; }
	/// <summary>
	/// Gets the start time of the activity.
	/// </summary>
	public DateTimeOffset? StartTime { get; init; }
	/// <summary>
	/// Gets the end time of the activity.
	/// </summary>
	public DateTimeOffset? EndTime { get; init; }
	/// <summary>
	/// Gets the title of the activity.
	/// </summary>
	public string Title { get; init; }
	/// <summary>
	/// Gets the status of the activity.
	/// </summary>
	public ActivityJsonStatus? Status { get; init; }
	/// <summary>
	/// Gets the primary type of the activity.
	/// </summary>
	public ActivityJsonType1 Type { get; init; }
	/// <summary>
	/// Gets the secondary type of the activity.
	/// </summary>
	public ActivityJsonType2? TypeSecondary { get; init; }

	/// <summary>
	/// Generates a display builder for debugging purposes, including the primary and secondary types, as well as the title.
	/// </summary>
	/// <param name="Builder">The display builder instance to append debugging information to. Cannot be null.</param>
	/// <returns>The display builder instance with additional debugging information appended.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base
		.GetDebuggerDisplayBuilder( Builder )
		.Type.Add( Type )
		.Type.Add( TypeSecondary )
		.Data.Add( Title )
	;

	/// <inheritdoc/>
	[SourceReflection]
	public override string ToString( )
	{
		// Builds the same "Name { members }" shape as a compiler-generated record ToString, with
		// the fixed label in place of the type name, so the printed text stays stable if the type
		// is renamed.
		var builder = new StringBuilder( );
		builder.Append( @"LollyLaw Activity " );
		builder.Append( '{' );
		// PrintMembers always returns true here, so a space is always added before the closing
		// brace.
		if( PrintMembers( builder ) )
			builder.Append( ' ' );
		builder.Append( '}' );
		return builder.ToString( );
	}
	/// <inheritdoc/>
	[SourceReflection]
	protected override bool PrintMembers( StringBuilder builder )
	{
		// The separator goes in only when the base printed something, so there is never a leading
		// comma when the base has no members.
		if( base.PrintMembers( builder ) )
			builder.Append( ", " );
		builder.Append( "Contact = " );
		// The cast to object makes StringBuilder call ToString on the reference, and a null
		// Contact appends nothing instead of throwing.
		builder.Append( (object?)this.Contact );
		builder.Append( ", " );
		builder.Append( "Matter = " );
		builder.Append( (object?)this.Matter );
		builder.Append( ", " );
		builder.Append( "User = " );
		builder.Append( (object?)this.User );
		builder.Append( ", " );
		builder.Append( "AccountId = " );
		// Nullable ToString yields an empty string for a missing value, so an absent AccountId
		// prints as "AccountId = " with nothing after it.
		builder.Append( this.AccountId.ToString( ) );
		builder.Append( ", " );
		builder.Append( "ActivityType = " );
		builder.Append( (object?)this.ActivityType );
		builder.Append( ", " );
		builder.Append( "ExpenseCategory = " );
		builder.Append( (object?)this.ExpenseCategory );
		builder.Append( ", " );
		builder.Append( "Amount = " );
		// Decimal text keeps its scale, so 1.50 and 1.5 print differently even though they compare
		// equal.
		builder.Append( this.Amount.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Rate = " );
		builder.Append( this.Rate.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Total = " );
		builder.Append( this.Total.ToString( ) );
		builder.Append( ", " );
		builder.Append( "BillDate = " );
		// Date values print with the current culture's format, so this text can differ between
		// machines and should not be parsed back.
		builder.Append( this.BillDate.ToString( ) );
		builder.Append( ", " );
		builder.Append( "ClientNote = " );
		builder.Append( (object?)this.ClientNote );
		builder.Append( ", " );
		builder.Append( "Description = " );
		builder.Append( (object?)this.Description );
		builder.Append( ", " );
		builder.Append( "Duration = " );
		builder.Append( this.Duration.ToString( ) );
		builder.Append( ", " );
		builder.Append( "InvoiceId = " );
		builder.Append( this.InvoiceId.ToString( ) );
		builder.Append( ", " );
		builder.Append( "IsAllDay = " );
		builder.Append( this.IsAllDay.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Location = " );
		builder.Append( (object?)this.Location );
		builder.Append( ", " );
		builder.Append( "StartTime = " );
		builder.Append( this.StartTime.ToString( ) );
		builder.Append( ", " );
		builder.Append( "EndTime = " );
		builder.Append( this.EndTime.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Title = " );
		builder.Append( (object?)this.Title );
		builder.Append( ", " );
		builder.Append( "Status = " );
		builder.Append( this.Status.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Type = " );
		builder.Append( this.Type.ToString( ) );
		builder.Append( ", " );
		builder.Append( "TypeSecondary = " );
		builder.Append( this.TypeSecondary.ToString( ) );
		// Returning true tells ToString and any derived PrintMembers that members were written and
		// a separator is needed.
		return true;
	}

	/// <inheritdoc/>
	[SourceReflection]
	public override int GetHashCode( )
	{
		// Unchecked lets the multiply-and-add wrap on overflow instead of throwing when the build
		// checks arithmetic.
		unchecked
		{
			// Starting from the base hash keeps the audit members in the result, so records that
			// differ only there hash apart.
			var hash = base.GetHashCode( );
			// Each step multiplies by the same odd constant then adds the next member's hash, so
			// member order matters: swapping two lines changes every hash value produced.
			hash = hash * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode( this.Contact );
			hash = hash * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode( this.Matter );
			hash = hash * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode( this.User );
			hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode( this.AccountId );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.ActivityType );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.ExpenseCategory );
			// Decimal equality ignores scale, and its hash agrees with that, so 1.50 and 1.5 give
			// the same hash, consistent with Equals.
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode( this.Amount );
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode( this.Rate );
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode( this.Total );
			hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode( this.BillDate );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.ClientNote );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Description );
			hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode( this.Duration );
			hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode( this.InvoiceId );
			hash = hash * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode( this.IsAllDay );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Location );
			hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode( this.StartTime );
			hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode( this.EndTime );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Title );
			hash = hash * -1521134295 + EqualityComparer<ActivityJsonStatus?>.Default.GetHashCode( this.Status );
			// Type is not nullable, unlike Status and TypeSecondary, so its default comparer never
			// sees a null.
			hash = hash * -1521134295 + EqualityComparer<ActivityJsonType1>.Default.GetHashCode( this.Type );
			// Any member added to Equals must be added here too, or equal records could hash
			// differently.
			hash = hash * -1521134295 + EqualityComparer<ActivityJsonType2?>.Default.GetHashCode( this.TypeSecondary );
			return hash;
		}
	}

	/// <inheritdoc/>
	[SourceReflection]
	public virtual bool Equals( ActivityJson? other ) => ReferenceEquals( this, other ) || base.Equals( other )
		&& EqualityComparer<IdReferenceJson<long>>.Default.Equals( this.Contact, other.Contact )
		&& EqualityComparer<IdReferenceJson<long>>.Default.Equals( this.Matter, other.Matter )
		&& EqualityComparer<IdReferenceJson<long>>.Default.Equals( this.User, other.User )
		&& EqualityComparer<long?>.Default.Equals( this.AccountId, other.AccountId )
		&& EqualityComparer<string>.Default.Equals( this.ActivityType, other.ActivityType )
		&& EqualityComparer<string>.Default.Equals( this.ExpenseCategory, other.ExpenseCategory )
		&& EqualityComparer<decimal?>.Default.Equals( this.Amount, other.Amount )
		&& EqualityComparer<decimal?>.Default.Equals( this.Rate, other.Rate )
		&& EqualityComparer<decimal?>.Default.Equals( this.Total, other.Total )
		&& EqualityComparer<DateTimeOffset?>.Default.Equals( this.BillDate, other.BillDate )
		&& EqualityComparer<string>.Default.Equals( this.ClientNote, other.ClientNote )
		&& EqualityComparer<string>.Default.Equals( this.Description, other.Description )
		&& EqualityComparer<long?>.Default.Equals( this.Duration, other.Duration )
		&& EqualityComparer<long?>.Default.Equals( this.InvoiceId, other.InvoiceId )
		&& EqualityComparer<bool?>.Default.Equals( this.IsAllDay, other.IsAllDay )
		&& EqualityComparer<string>.Default.Equals( this.Location, other.Location )
		&& EqualityComparer<DateTimeOffset?>.Default.Equals( this.StartTime, other.StartTime )
		&& EqualityComparer<DateTimeOffset?>.Default.Equals( this.EndTime, other.EndTime )
		&& EqualityComparer<string>.Default.Equals( this.Title, other.Title )
		&& EqualityComparer<ActivityJsonStatus?>.Default.Equals( this.Status, other.Status )
		&& EqualityComparer<ActivityJsonType1>.Default.Equals( this.Type, other.Type )
		&& EqualityComparer<ActivityJsonType2?>.Default.Equals( this.TypeSecondary, other.TypeSecondary );

	/// <summary>
	/// Initializes a new instance of the <see cref="ActivityJson"/> record with data copied from the
	/// specified instance.
	/// </summary>
	/// <param name="original">The instance to copy.</param>
	[SourceReflection]
	protected ActivityJson( ActivityJson original ) : base( original )
	{
		// Fields are copied by reference, so a with-expression copy shares the same
		// IdReferenceJson instances with the original.
		this.Contact = original.Contact;
		this.Matter = original.Matter;
		this.User = original.User;
		this.AccountId = original.AccountId;
		this.ActivityType = original.ActivityType;
		this.ExpenseCategory = original.ExpenseCategory;
		this.Amount = original.Amount;
		this.Rate = original.Rate;
		this.Total = original.Total;
		this.BillDate = original.BillDate;
		this.ClientNote = original.ClientNote;
		this.Description = original.Description;
		this.Duration = original.Duration;
		this.InvoiceId = original.InvoiceId;
		this.IsAllDay = original.IsAllDay;
		this.Location = original.Location;
		this.StartTime = original.StartTime;
		this.EndTime = original.EndTime;
		this.Title = original.Title;
		this.Status = original.Status;
		this.Type = original.Type;
		this.TypeSecondary = original.TypeSecondary;
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="ActivityJson"/> record.
	/// </summary>
	public ActivityJson( )
	{
	}
}
