/*
 * Maps each of the twelve row record types to the JSON key holding its identifier, both as
 * constants and through a frozen lookup keyed by Type and built at type initialization.
 */
using System;
using System.Collections.Frozen;

namespace UniversalMigrator.Connectivity.LandeDex;

public static class TableEndpointKeys
{
	public const string Binder = "BinderId";
	public const string BinderCategory = "BinderCatId";
	public const string BinderNode = "BinderNodeId";
	public const string BinderType = "BinderTypeId";
	public const string ClientCustomFieldDefinition = "ClientCustomColumnMapperId";
	public const string ClientEmailAddress = "ClientEmailId";
	public const string Client = "ClientId";
	public const string ClientType = "ClientTypeId";
	public const string DocumentFile = "DocumentId";
	public const string DocumentCategory = "DocCatId";
	public const string Note = "NoteId";
	public const string Resource = "ResourceId";
	/// <summary>
	/// For the binder records shown, each string equals the JsonPropertyName on that record's Id,
	/// for example BinderJson and "BinderId". Renaming only one side makes the two differ.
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
	/// ForType&lt;BinderCategoryJson&gt;() returns "BinderCatId".
	/// </summary>
	public static string ForType(Type T)
		=> ByType[T];
}
