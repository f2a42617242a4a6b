/*
 * Holds the keys that a created document category received, each under a long id, and round-trips
 * them through JSON. Id is the serialized record, and Parse and TryParse read it back. Equality,
 * hashing and printing are written out so that they include the Values map.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.NetDocuments;
using ConfiguredJsonSerializers = UniversalMigrator.Connectivity.NetDocuments.ConfiguredJsonSerializers;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal record DocumentCategoryResult:DisplayRecord,IHasId<string>,IParsable<DocumentCategoryResult>
{
	private readonly ImmutableDictionary<long,string>Values_;

	public ImmutableDictionary<long,string>Values{get=>Values_;init=>Values_=value;}

	string IHasId<string>.Id=>ToString();

	public static DocumentCategoryResult Parse(string s,IFormatProvider? provider)
	{
		// A failed parse throws InvalidOperationException here, whereas TryParse returns false.
		return TryParse(s,provider,out var parsed)?parsed:throw new InvalidOperationException();
	}

	public static Boolean TryParse([NotNullWhen(true)]String?s,IFormatProvider? provider,
		[MaybeNullWhen(false)]out DocumentCategoryResult result)
	{
		var r = false;
		result = null;
		try
		{
			// Succeeds only when the JSON gives a record whose Values is present and not empty, so
			// an empty map yields false. Any exception from the serializer is swallowed and also
			// yields false.
			if (ConfiguredJsonSerializers.Default.Deserialize<DocumentCategoryResult>(s!)is{Values:{}values}parsed&&values.Any())
			{
				result = parsed;
				r = true;
			}
		}
		catch(Exception e)
		{
			e.Ignore();
		}
		return r;
	}

	public override String ToString()
	{
		return ConfiguredJsonSerializers.Default.Serialize(this);
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Values = ");
		builder.Append(Values_);
		return true;
	}

	public override Int32 GetHashCode()
	{
		return base.GetHashCode()*-1521134295+EqualityComparer<ImmutableDictionary<long,string>>.Default.GetHashCode(
			       Values_);
	}

	public virtual Boolean Equals(DocumentCategoryResult?other)
	{
		// The default comparer treats ImmutableDictionary by reference. Copies from the copy
		// constructor therefore compare equal, but separately built maps with the same entries do
		// not, and GetHashCode matches this.
		return ReferenceEquals(this,other)||base.Equals((DisplayRecord?)other)
		                  &&EqualityComparer<ImmutableDictionary<long,string>>.Default.Equals(Values_,other!.Values_);
	}

	protected DocumentCategoryResult(DocumentCategoryResult original):base(original)
	{
		Values_=original.Values_;
	}

	public DocumentCategoryResult()
	{
	}
}
