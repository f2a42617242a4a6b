/*
 * Maps each of the twelve row record types to an upper-case table name, both as constants and
 * through a frozen lookup keyed by Type and built at type initialization.
 */
using System;
using System.Collections.Frozen;

namespace UniversalMigrator.Connectivity.LandeDex;

public static class TableEndpointNames
{
	public const string Binder = "BINDER";
	public const string BinderCategory = "BINDERCAT";
	public const string BinderNode = "BINDERNODE";
	public const string BinderType = "BINDERTYPE";
	public const string ClientCustomFieldDefinition = "CLIENTCUSTOMCOLUMNMAPPER";
	public const string ClientEmailAddress = "CLIENTEMAIL";
	public const string Client = "CLIENT";
	public const string ClientType = "CLIENTTYPE";
	public const string DocumentFile = "DOCUMENT";
	public const string DocumentCategory = "DOCCAT";
	public const string Note = "NOTE";
	public const string Resource = "RESOURCE";
	/// <summary>
	/// Lists the same types as TableEndpointKeys.ByType. A record added to only one of the two
	/// lookups makes the other lookup throw for it.
	/// </summary>
	public static FrozenDictionary<Type, string> ByType { get; } = FrozenDictionary.ToFrozenDictionary<(Type, string), Type, string>(
		[ (typeof(BinderJson), Binder)
		, (typeof(BinderCategoryJson), BinderCategory)
		, (typeof(BinderNodeJson), BinderNode)
		, (typeof(BinderTypeJson), BinderType)
		, (typeof(ClientCustomFieldDefinitionJson), ClientCustomFieldDefinition)
		, (typeof(ClientEmailAddressJson), ClientEmailAddress)
		, (typeof(ClientJson), Client)
		, (typeof(ClientTypeJson), ClientType)
		, (typeof(DocumentFileJson), DocumentFile)
		, (typeof(DocumentCategoryJson), DocumentCategory)
		, (typeof(NoteJson), Note)
		, (typeof(ResourceJson), Resource)
		], x=>x.Item1, x=>x.Item2);
	public static string ForType<T>()
		=> ForType(typeof(T));
	/// <summary>
	/// A type missing from ByType throws KeyNotFoundException. For example,
	/// ForType&lt;BinderNodeJson&gt;() returns "BINDERNODE".
	/// </summary>
	public static string ForType(Type T)
		=> ByType[T];
}
