/*
 * Holds a fixed set of AddressTypeName values, each a RegionalizedString made once from a literal
 * through AsText and exposed by a get-only static property.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// A case pacer maps <c>AddressTypeName</c>
/// with these names.
/// </summary>
public static class PostalAddressLocationNames
{
	/// <summary>
	/// Each value is created once, when the class is first used, so every read of a property
	/// returns that same instance.
	/// </summary>
	public static RegionalizedString Home { get; } = @"Home".AsText(); 

	public static RegionalizedString Work { get; } = @"Work".AsText(); 

	public static RegionalizedString Billing { get; } = @"Billing".AsText(); 

	public static RegionalizedString Shipping { get; } = @"Shipping".AsText(); 

	public static RegionalizedString Other { get; } = @"Other".AsText(); 

	public static RegionalizedString Mailing { get; } = @"Mailing".AsText(); 

	public static RegionalizedString Affected { get; } = @"Affected".AsText(); 
}
