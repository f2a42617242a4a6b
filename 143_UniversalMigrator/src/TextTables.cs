// The texts of these tables (the service's paths, the records' printed member names, specification
// identifiers and messages) are not in this repository: each member gives its own name.

// The files import UniversalMigrator.Connectivity.NordVpn.Properties for this table, but the namespace
// UniversalMigrator.Resources (which IpResponseJson imports) would hide a Resources class there from
// every file in UniversalMigrator.Connectivity.NordVpn; in that namespace itself it is found first.
namespace UniversalMigrator.Connectivity.NordVpn.Properties
{
	/// <summary>
	/// This namespace holds nothing but this empty marker. Any using of Properties therefore brings
	/// no members into scope.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn
{
	/// <summary>
	/// Each static property returns its own name, fixed by nameof at compile time; for example,
	/// ServerEndpoint_Path returns "ServerEndpoint_Path". They are properties, not constants, so
	/// callers cannot use them in attribute arguments, switch case labels or other constant
	/// contexts.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// These are the two path entries. Any text built from them contains the member names
		/// themselves, such as "PublicIpAddressEndpoint_Path".
		/// </summary>
		public static string ServerEndpoint_Path => nameof(ServerEndpoint_Path);
		public static string PublicIpAddressEndpoint_Path => nameof(PublicIpAddressEndpoint_Path);

		/// <summary>
		/// A comparison against one of these identifiers succeeds only for text exactly equal to
		/// the member name, e.g. "ServerJsonSpecificationIdentifier_Version".
		/// </summary>
		public static string ServerJsonSpecificationIdentifier_Unknown => nameof(ServerJsonSpecificationIdentifier_Unknown);
		public static string ServerJsonSpecificationIdentifier_Version => nameof(ServerJsonSpecificationIdentifier_Version);
		public static string ServerJsonSpecificationIdentifier_VirtualLocation => nameof(ServerJsonSpecificationIdentifier_VirtualLocation);
		public static string ServerJsonSpecificationIdentifier_EntryLocationCountryCode => nameof(ServerJsonSpecificationIdentifier_EntryLocationCountryCode);

		/// <summary>
		/// The suffixed variants are separate entries, and each returns its whole name, suffix
		/// included. For example, ToString_OpenBrace_wq returns "ToString_OpenBrace_wq", not the
		/// bare "ToString_OpenBrace".
		/// </summary>
		public static string ToString_OpenBrace => nameof(ToString_OpenBrace);
		public static string ToString_OpenBrace_twv => nameof(ToString_OpenBrace_twv);
		public static string ToString_OpenBrace_w => nameof(ToString_OpenBrace_w);
		public static string ToString_OpenBrace_w6 => nameof(ToString_OpenBrace_w6);
		public static string ToString_OpenBrace_wi => nameof(ToString_OpenBrace_wi);
		public static string ToString_OpenBrace_wiqirwtuvxycz => nameof(ToString_OpenBrace_wiqirwtuvxycz);
		public static string ToString_OpenBrace_wq => nameof(ToString_OpenBrace_wq);
		public static string ToString_OpenBrace_wt => nameof(ToString_OpenBrace_wt);
		/// <summary>
		/// This comma clause is likewise just its own name, so any printed output joined with it
		/// contains "PrintMembers_AddCommaToClause".
		/// </summary>
		public static string PrintMembers_AddCommaToClause => nameof(PrintMembers_AddCommaToClause);

		/// <summary>
		/// These are labels for printed members, grouped by the record-name prefix before the first
		/// underscore.
		/// </summary>
		public static string LocationJsonCountry_Name_ => nameof(LocationJsonCountry_Name_);
		public static string LocationJsonCountry_Code_ => nameof(LocationJsonCountry_Code_);
		public static string LocationJsonCountry_City_ => nameof(LocationJsonCountry_City_);
		public static string LocationJsonCountryCity_DnsName_ => nameof(LocationJsonCountryCity_DnsName_);
		public static string LocationJsonCountryCity_Latitude_ => nameof(LocationJsonCountryCity_Latitude_);
		public static string LocationJsonCountryCity_Longitude_ => nameof(LocationJsonCountryCity_Longitude_);

		/// <summary>
		/// The ServerJson labels run in declaration order, not alphabetically. Reordering them
		/// changes nothing, since each property stands alone.
		/// </summary>
		public static string ServerJson_N_SpaceLoadPercent_ => nameof(ServerJson_N_SpaceLoadPercent_);
		public static string ServerJson_Station_ => nameof(ServerJson_Station_);
		public static string ServerJson_IpV6Station_ => nameof(ServerJson_IpV6Station_);
		public static string ServerJson_Hostname_ => nameof(ServerJson_Hostname_);
		public static string ServerJson_Status_ => nameof(ServerJson_Status_);
		public static string ServerJson_Load_ => nameof(ServerJson_Load_);
		public static string ServerJson_Ips_ => nameof(ServerJson_Ips_);
		public static string ServerJson_Specifications_ => nameof(ServerJson_Specifications_);
		public static string ServerJson_Technologies_ => nameof(ServerJson_Technologies_);
		public static string ServerJson_GroupIds_ => nameof(ServerJson_GroupIds_);
		public static string ServerJson_ServiceIds_ => nameof(ServerJson_ServiceIds_);
		public static string ServerJson_LocationIds_ => nameof(ServerJson_LocationIds_);

		/// <summary>
		/// These names contain doubled underscores, and the text keeps them exactly as written,
		/// e.g. "ServerJsonIp__IPv_".
		/// </summary>
		public static string ServerJsonIp__IPv_ => nameof(ServerJsonIp__IPv_);
		public static string ServerJsonIp_Type_ => nameof(ServerJsonIp_Type_);
		public static string ServerJsonIp_Ip_ => nameof(ServerJsonIp_Ip_);
		public static string ServerJsonIpIp_Spacev_ => nameof(ServerJsonIpIp_Spacev_);
		public static string ServerJsonIpIp_Ip_ => nameof(ServerJsonIpIp_Ip_);
		public static string ServerJsonIpIp_Version_ => nameof(ServerJsonIpIp_Version_);

		public static string ServerJsonSpecification_Identifier_ => nameof(ServerJsonSpecification_Identifier_);
		public static string ServerJsonSpecification_Title_ => nameof(ServerJsonSpecification_Title_);
		public static string ServerJsonSpecification_Values_ => nameof(ServerJsonSpecification_Values_);
		public static string ServerJsonSpecificationValue_Value_ => nameof(ServerJsonSpecificationValue_Value_);
	}
}

namespace UniversalMigrator.Resources
{
	/// <summary>
	/// MessageJson holds a single message whose text is, as in the table above, its own name.
	/// </summary>
	internal static class MessageJson
	{
		/// <summary>
		/// Each read returns the literal "UnknownLocation". No lookup or culture is involved.
		/// </summary>
		public static string UnknownLocation => nameof(UnknownLocation);
	}
}
