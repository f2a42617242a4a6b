/*
 * Defines an immutable record for a card's full detail set: people, addresses, bank, company and
 * trust fields, layered on the id, version and contact lists inherited from ContactDetailsJson.
 * Its equality, hashing, printing and copy members are written out by hand. Each one calls its
 * base first and then walks the same properties in the same order. A property added here must also
 * be added to PrintMembers, GetHashCode, Equals and the copy constructor, or those members ignore
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Derives from ContactDetailsJson, so every card detail also carries __Id, DeleteCode, Version and
/// the phone and web lists, and each equality, hash and print result includes them.
/// </summary>
public record CardDetailsJson : ContactDetailsJson
{
	/// <summary>
	/// Returns this record's own type as the equality contract, which the base equality chain can
	/// compare so that records of different types in the hierarchy stay distinct.
	/// </summary>
	protected override Type EqualityContract => typeof(CardDetailsJson);
	/// <summary>
	/// Compared with ImmutableArray's own equality, which checks whether both values wrap the same
	/// underlying array, not whether the elements match. Two cards built from separately created
	/// lists of equal persons are therefore unequal.
	/// </summary>
	public ImmutableArray<PersonDetailsJson> PersonList { get; init; }
	public string                            Description                  { get; init; }
	public CardType                          Type                         { get; init; }
	public bool                              IsSupplier                   { get; init; }
	public string                            FullName                     { get; init; }
	public ImmutableArray<PostalAddressJson> OriginalAddressList          { get; init; }
	public ImmutableArray<PostalAddressJson> AlternativeAddressList       { get; init; }
	/// <summary>
	/// The bank fields and the other strings not set by the parameterless constructor start as
	/// null. Printing shows null as empty text, and equality treats two nulls as equal.
	/// </summary>
	public string                            BankAccountBsb               { get; init; }
	public string                            BankAccountName              { get; init; }
	public string                            BankAccountNumber            { get; init; }
	public bool                              MarketingConsent             { get; init; }
	public string                            ShortName                    { get; init; }
	public string                            TradingNameTrustName         { get; init; }
	public string                            TradingTitle                 { get; init; }
	public string                            Acn                          { get; init; }
	public string                            AcnArbnEtc                   { get; init; }
	public string                            BusinessType                 { get; init; }
	public string                            CompanyTitle                 { get; init; }
	public string                            CompanyOwnerName             { get; init; }
	public string                            Comments                     { get; init; }
	public string                            DateOfTrust                  { get; init; }
	public string                            Title                        { get; init; }
	public string                            Dear                         { get; init; }


	/// <summary>
	/// Builds on the ContactDetailsJson display, which supplies __Id as the id, and adds FullName
	/// to the Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullName);

	#region Equality members

	/// <summary>
	/// Produces text such as "CardDetailsJson { &lt;base members&gt;, PersonList = ..., Dear = ...
	/// }". The space before the closing brace is written only when PrintMembers reports output,
	/// which here it always does.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(CardDetailsJson));
		builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
			builder.Append(value: ' ');

		builder.Append(value: '}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes each property as Name = value with comma separators after whatever the base chain
	/// wrote. Strings go through interpolation, so a null shows as nothing. Enums, bools and arrays
	/// use their own ToString.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator is needed only when the base wrote members. ContactDetailsJson always does,
		// so in practice a comma follows its WebAddressList entry.
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: nameof(PersonList));
		builder.Append(value: " = ");
		builder.Append(value: PersonList.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Description));
		builder.Append(value: " = ");
		builder.Append(value: $"{Description}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Type));
		builder.Append(value: " = ");
		builder.Append(value: Type.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsSupplier));
		builder.Append(value: " = ");
		builder.Append(value: IsSupplier.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(FullName));
		builder.Append(value: " = ");
		builder.Append(value: $"{FullName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(OriginalAddressList));
		builder.Append(value: " = ");
		builder.Append(value: OriginalAddressList.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(AlternativeAddressList));
		builder.Append(value: " = ");
		builder.Append(value: AlternativeAddressList.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(BankAccountBsb));
		builder.Append(value: " = ");
		builder.Append(value: $"{BankAccountBsb}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(BankAccountName));
		builder.Append(value: " = ");
		builder.Append(value: $"{BankAccountName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(BankAccountNumber));
		builder.Append(value: " = ");
		builder.Append(value: $"{BankAccountNumber}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(MarketingConsent));
		builder.Append(value: " = ");
		builder.Append(value: MarketingConsent.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(ShortName));
		builder.Append(value: " = ");
		builder.Append(value: $"{ShortName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(TradingNameTrustName));
		builder.Append(value: " = ");
		builder.Append(value: $"{TradingNameTrustName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(TradingTitle));
		builder.Append(value: " = ");
		builder.Append(value: $"{TradingTitle}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Acn));
		builder.Append(value: " = ");
		builder.Append(value: $"{Acn}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(AcnArbnEtc));
		builder.Append(value: " = ");
		builder.Append(value: $"{AcnArbnEtc}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(BusinessType));
		builder.Append(value: " = ");
		builder.Append(value: $"{BusinessType}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(CompanyTitle));
		builder.Append(value: " = ");
		builder.Append(value: $"{CompanyTitle}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(CompanyOwnerName));
		builder.Append(value: " = ");
		builder.Append(value: $"{CompanyOwnerName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Comments));
		builder.Append(value: " = ");
		builder.Append(value: $"{Comments}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(DateOfTrust));
		builder.Append(value: " = ");
		builder.Append(value: $"{DateOfTrust}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Title));
		builder.Append(value: " = ");
		builder.Append(value: $"{Title}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Dear));
		builder.Append(value: " = ");
		builder.Append(value: $"{Dear}");
		// Returning true tells ToString, and any derived PrintMembers, that members were written
		// and a separator or space should follow.
		return true;
	}

	/// <summary>
	/// Starts from the base hash, which already folds in the ContactDetailsJson fields. For each
	/// property, it multiplies the running value by the fixed constant and adds that property's
	/// hash, so field order changes the result. The products overflow int routinely and rely on
	/// unchecked arithmetic; under checked arithmetic this would throw OverflowException. A null
	/// string contributes 0.
	/// </summary>
	public override int GetHashCode()
	{
		// An ImmutableArray hashes by the wrapped array's identity, which matches how Equals
		// compares it. Lists with equal contents but different arrays usually hash differently.
		var hashCode = base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<PersonDetailsJson>>.Default
			.GetHashCode(obj: PersonList);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Description);
		hashCode = hashCode * -1521134295 +
		           EqualityComparer<CardType>.Default.GetHashCode(obj: Type);

		hashCode = hashCode * -1521134295 +
		           EqualityComparer<bool>.Default.GetHashCode(obj: IsSupplier);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: FullName);
		hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<PostalAddressJson>>
			.Default.GetHashCode(obj: OriginalAddressList);

		hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<PostalAddressJson>>
			.Default.GetHashCode(obj: AlternativeAddressList);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: BankAccountBsb);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: BankAccountName);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: BankAccountNumber);
		hashCode = hashCode * -1521134295 +
		           EqualityComparer<bool>.Default.GetHashCode(obj: MarketingConsent);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: ShortName);
		hashCode = hashCode * -1521134295 +
		           EqualityComparer<string>.Default.GetHashCode(obj: TradingNameTrustName);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: TradingTitle);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Acn);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: AcnArbnEtc);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: BusinessType);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: CompanyTitle);
		hashCode = hashCode * -1521134295 +
		           EqualityComparer<string>.Default.GetHashCode(obj: CompanyOwnerName);

		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Comments);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: DateOfTrust);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Title);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Dear);
		return hashCode;
	}

	/// <summary>
	/// Typed equality used by the record's Equals(object) and equality operators. It returns true
	/// at once for the same instance; otherwise it needs the base chain and then every property
	/// here to match, stopping at the first difference.
	/// </summary>
	public virtual bool Equals(CardDetailsJson other)
	{
		if (ReferenceEquals(objA: this, objB: other))
			return true;

		// Putting the base call first lets a false result, whether from the inherited fields or
		// from the base's own type and null checks, end the evaluation before any property of
		// other is read.
		return base.Equals(other: other) &&
		       EqualityComparer<ImmutableArray<PersonDetailsJson>>.Default.Equals(x: PersonList, y: other.PersonList) &&
		       EqualityComparer<string>.Default.Equals(x: Description, y: other.Description) &&
		       EqualityComparer<CardType>.Default.Equals(x: Type, y: other.Type) &&
		       EqualityComparer<bool>.Default.Equals(x: IsSupplier, y: other.IsSupplier) &&
		       EqualityComparer<string>.Default.Equals(x: FullName, y: other.FullName) &&
		       EqualityComparer<ImmutableArray<PostalAddressJson>>.Default
			       .Equals(x: OriginalAddressList, y: other.OriginalAddressList) &&
		       EqualityComparer<ImmutableArray<PostalAddressJson>>.Default.Equals(x: AlternativeAddressList,
			       y: other.AlternativeAddressList) &&
		       EqualityComparer<string>.Default.Equals(x: BankAccountBsb, y: other.BankAccountBsb) &&
		       EqualityComparer<string>.Default.Equals(x: BankAccountName, y: other.BankAccountName) &&
		       EqualityComparer<string>.Default.Equals(x: BankAccountNumber, y: other.BankAccountNumber) &&
		       EqualityComparer<bool>.Default.Equals(x: MarketingConsent, y: other.MarketingConsent) &&
		       EqualityComparer<string>.Default.Equals(x: ShortName, y: other.ShortName) &&
		       EqualityComparer<string>.Default.Equals(x: TradingNameTrustName, y: other.TradingNameTrustName) &&
		       EqualityComparer<string>.Default.Equals(x: TradingTitle, y: other.TradingTitle) &&
		       EqualityComparer<string>.Default.Equals(x: Acn, y: other.Acn) &&
		       EqualityComparer<string>.Default.Equals(x: AcnArbnEtc, y: other.AcnArbnEtc) &&
		       EqualityComparer<string>.Default.Equals(x: BusinessType, y: other.BusinessType) &&
		       EqualityComparer<string>.Default.Equals(x: CompanyTitle, y: other.CompanyTitle) &&
		       EqualityComparer<string>.Default.Equals(x: CompanyOwnerName, y: other.CompanyOwnerName) &&
		       EqualityComparer<string>.Default.Equals(x: Comments, y: other.Comments) &&
		       EqualityComparer<string>.Default.Equals(x: DateOfTrust, y: other.DateOfTrust) &&
		       EqualityComparer<string>.Default.Equals(x: Title, y: other.Title) &&
		       EqualityComparer<string>.Default.Equals(x: Dear, y: other.Dear);
	}

	/// <summary>
	/// Copy constructor behind with expressions; it copies every property after the base has copied
	/// its own. The ImmutableArray values are copied as structs that share the same underlying
	/// arrays, so the clone compares equal to the original until a list is replaced.
	/// </summary>
	protected CardDetailsJson(CardDetailsJson original) : base(original: original)
	{
		PersonList = original.PersonList;
		Description = original.Description;
		Type = original.Type;
		IsSupplier = original.IsSupplier;
		FullName = original.FullName;
		OriginalAddressList = original.OriginalAddressList;
		AlternativeAddressList = original.AlternativeAddressList;
		BankAccountBsb = original.BankAccountBsb;
		BankAccountName = original.BankAccountName;
		BankAccountNumber = original.BankAccountNumber;
		MarketingConsent = original.MarketingConsent;
		ShortName = original.ShortName;
		TradingNameTrustName = original.TradingNameTrustName;
		TradingTitle = original.TradingTitle;
		Acn = original.Acn;
		AcnArbnEtc = original.AcnArbnEtc;
		BusinessType = original.BusinessType;
		CompanyTitle = original.CompanyTitle;
		CompanyOwnerName = original.CompanyOwnerName;
		Comments = original.Comments;
		DateOfTrust = original.DateOfTrust;
		Title = original.Title;
		Dear = original.Dear;
	}

	#endregion

	/// <summary>
	/// Sets Description, FullName and all three lists so they are never null or default. The arrays
	/// use Empty rather than default, which would throw on enumeration. Every default-built card
	/// shares the Empty instances, so two such cards compare equal on those lists. Type keeps its
	/// zero value, and both flags start false.
	/// </summary>
	public CardDetailsJson()
	{
		PersonList = ImmutableArray<PersonDetailsJson>.Empty;
		Description = "";
		FullName = "";
		OriginalAddressList = ImmutableArray<PostalAddressJson>.Empty;
		AlternativeAddressList = ImmutableArray<PostalAddressJson>.Empty;
	}
}
