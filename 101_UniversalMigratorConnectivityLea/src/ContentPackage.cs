using System.IO;
using System.Text;
using System.Xml;
using AdminData = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using BillingCategoryList = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.BillingCategoryList;
using CustomPrecedents = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;
using DocumentVersions = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;
using FirmUserList = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;
using MatterCardPersonList = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;
using MatterCategories = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories;
using MatterTypes = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;
using PrecedentProfiles = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;
using ReportingGroupList = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;
using SubscribeCard = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;
using SubscribeMatter = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using SubscribePerson = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// The data that the service hands over for a request: the files of a synchronisation (each a
/// "Sync" document, whose Type attribute says what it holds) or its inline XML.
/// </summary>
public record ContentPackage : DisplayRecord
{
	public ImmutableArray<ContentPackageItem> Items { get; init; } = [];

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Items, nameof(Items));
}

public static class ContentPackages
{
	/// <summary>
	/// A package with no items.
	/// </summary>
	public static ContentPackage None { get; } = new();

	/// <summary>
	/// A package of one item holding the XML, of the expected type unless the XML names its own.
	/// </summary>
	public static ContentPackage CreateFromXml(SyncDataType ExpectedType, string? Id, string Xml)
		=> new() { Items = [ContentPackageItems.Create(Encoding.UTF8.GetBytes(Xml), Id, ExpectedType).Discover()] };

	/// <summary>
	/// A package of the data that a query gave: its XML or JSON as an item of the queried type,
	/// or the file it names; no data gives an empty package.
	/// </summary>
	public static ContentPackage CreateFromSyncData(SyncDataType Type, object Key, SyncData? Data) => Data switch
	{
		XmlSyncData x => CreateFromXml(Type, $"{Key}", x.SyncXml),
		JsonSyncData x => new() { Items = [ContentPackageItems.Create(Encoding.UTF8.GetBytes(x.JsonContent), $"{Key}", Type)] },
		FileSyncData x => new() { Items = [ContentPackageItems.Create(x.File, $"{Key}", Type)] },
		_ => None,
	};
}

public static class ContentPackageExtensions
{
	/// <summary>
	/// The item with the type that its content names: the Type attribute of its root element, e.g.
	/// &lt;Sync Type="AdminData"&gt;. An item whose content names none, or is not XML, keeps its
	/// type.
	/// </summary>
	public static ContentPackageItem Discover(this ContentPackageItem This)
	{
		var ret = This;
		try
		{
			using var Stream = This.OpenRead();
			using var Reader = XmlReader.Create(Stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
			if (Reader.MoveToContent() == XmlNodeType.Element
				&& Enum.TryParse<SyncDataType>(Reader.GetAttribute("Type"), true, out var Type)
				&& Type != SyncDataType.Unknown)
				ret = This with { Type = Type };
		}
		catch (XmlException)
		{
		}

		return ret;
	}

	/// <summary>
	/// The items of the given types, each read from its XML as T.
	/// </summary>
	public static IEnumerable<T> Deserialize<T>(this ContentPackage This, params SyncDataType[] Types)
	{
		var Serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
		foreach (var Item in This.Items.Where(x => Types.Contains(x.Type)))
		{
			using var Stream = Item.OpenRead();
			if (Serializer.Deserialize(Stream) is T Value)
				yield return Value;
		}
	}

	private static T? First<T>(ContentPackage This, params SyncDataType[] Types) where T : class
		=> This.Deserialize<T>(Types).FirstOrDefault();

	public static AdminData.Sync? DeserializeAdminData(this ContentPackage This)
		=> First<AdminData.Sync>(This, SyncDataType.AdminData);

	public static BillingCategoryList.Sync? DeserializeBillingCategories(this ContentPackage This)
		=> First<BillingCategoryList.Sync>(This, SyncDataType.BillingCategoryList);

	public static ReportingGroupList.Sync? DeserializeReportingGroups(this ContentPackage This)
		=> First<ReportingGroupList.Sync>(This, SyncDataType.ReportingGroupList);

	public static CustomPrecedents.Sync? DeserializeCustomPrecedents(this ContentPackage This)
		=> First<CustomPrecedents.Sync>(This, SyncDataType.CustomPrecedents, SyncDataType.CustomPrecedentList);

	public static FirmUserList.Sync? DeserializeFirmUserList(this ContentPackage This)
		=> First<FirmUserList.Sync>(This, SyncDataType.UserData, SyncDataType.UserDataList);

	public static MatterCardPersonList.Sync? DeserializeMatterCardPersonList(this ContentPackage This)
		=> First<MatterCardPersonList.Sync>(This, SyncDataType.MatterCardPersonLists, SyncDataType.MatterCardPersonListDelta);

	public static MatterCardPersonList.SyncLookup? DeserializeMatterCardPersonLookup(this ContentPackage This)
		=> First<MatterCardPersonList.SyncLookup>(This, SyncDataType.MatterCardPersonLists, SyncDataType.MatterCardPersonListDelta);

	public static MatterCategories.Sync? DeserializeMatterCategories(this ContentPackage This)
		=> First<MatterCategories.Sync>(This, SyncDataType.MatterCategories, SyncDataType.MatterCategoryUpdate);

	public static MatterTypes.Sync? DeserializeMatterTypes(this ContentPackage This)
		=> First<MatterTypes.Sync>(This, SyncDataType.MatterTypes, SyncDataType.MatterTypeUpdate);

	public static PrecedentProfiles.Sync? DeserializePrecedentProfiles(this ContentPackage This)
		=> First<PrecedentProfiles.Sync>(This, SyncDataType.PrecedentProfiles, SyncDataType.PrecedentProfileUpdate);

	public static SubscribeMatter.Sync? DeserializeMatterPackage(this ContentPackage This)
		=> First<SubscribeMatter.Sync>(This, SyncDataType.MatterPackage, SyncDataType.Matter);

	public static SubscribeCard.Sync? DeserializeCardPackage(this ContentPackage This)
		=> First<SubscribeCard.Sync>(This, SyncDataType.CardPackage, SyncDataType.Card);

	public static SubscribePerson.Sync? DeserializePerson(this ContentPackage This)
		=> First<SubscribePerson.Sync>(This, SyncDataType.Person, SyncDataType.PersonPackage);

	public static DocumentVersions.Document? DeserializeDocumentVersions(this ContentPackage This)
		=> First<DocumentVersions.Sync>(This, SyncDataType.Document, SyncDataType.DocumentHistory)?.Document;
}
