/*
 * Supplies custom field type names as fixed strings, each equal to its own property name through
 * nameof, so Boolean is "Boolean" and TextLine is "TextLine".
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public static class CustomFieldDefinitionJsonFieldTypes
{
	#region Public properties
	
	/// <summary>
	/// Getter-only with an initializer, so each value is set once at type initialization and cannot
	/// be reassigned. Renaming a property changes its string.
	/// </summary>
	public static string Boolean { get; } = nameof(Boolean);
	
	public static string Matter { get; } = nameof(Matter);
	
	public static string Contact { get; } = nameof(Contact);
	
	public static string Money { get; } = nameof(Money);
	
	public static string Date { get; } = nameof(Date);
	
	public static string Picklist { get; } = nameof(Picklist);
	
	public static string Email { get; } = nameof(Email);
	
	public static string Multipicklist { get; } = nameof(Multipicklist);
	
	public static string Number { get; } = nameof(Number);
	
	public static string Phone { get; } = nameof(Phone);
	
	public static string TextLine { get; } = nameof(TextLine);
	
	public static string TextArea { get; } = nameof(TextArea);
	
	public static string Url { get; } = nameof(Url);
	
	public static string User { get; } = nameof(User);
	
	#endregion
}
