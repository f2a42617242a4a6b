/*
 * Two WPF designer controls keep a connection string and its separate field properties in step, in
 * both directions. Each field's change callback parses the current ConnectionString into a
 * provider builder (ODBC or Oracle), overwrites one setting, and passes the builder to
 * UpdateConnectionString. That method writes back the rebuilt string and every field, but only
 * where the value differs, which is what ends the chain of mutual callbacks. The ODBC designer
 * also refills a combo box of data source names from the system and user ODBC registries each time
 * its drop-down opens. The Oracle designer splits DataSource into host, port and instance.
 */
namespace Framework.Windows.Wpf.Controls;

using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Registry.Odbc;
using Telerik.Windows.Controls;

/// <summary>
/// OnApplyTemplate checks this part for null, so a template without it still works but shows no
/// data source list.
/// </summary>
[TemplatePart(Name = "PART_ListDatabases", Type = typeof(RadComboBox))]
public class OdbcConnectionStringDesigner : ConnectionStringDesignerBase
{
	/// <summary>
	/// Holds the DSN; its change callback writes the value into the Dsn key of ConnectionString.
	/// </summary>
	public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register(nameof(ConnectionStringDatabase), typeof(string), typeof(OdbcConnectionStringDesigner), new PropertyMetadata(ConnectionStringDatabaseChanged));

	/// <summary>
	/// Both switches default to true and choose which registry lists are read each time the
	/// drop-down opens.
	/// </summary>
	public static readonly DependencyProperty DatabaseListSystemEnabledProperty = DependencyProperty.Register(nameof(DatabaseListSystemEnabled), typeof(bool), typeof(OdbcConnectionStringDesigner), new PropertyMetadata(true));

	public static readonly DependencyProperty DatabaseListUserEnabledProperty = DependencyProperty.Register(nameof(DatabaseListUserEnabled), typeof(bool), typeof(OdbcConnectionStringDesigner), new PropertyMetadata(true));

	static OdbcConnectionStringDesigner()
	{
		// Hooks the inherited ConnectionString property so that edits to the string are parsed and
		// pushed into ConnectionStringDatabase.
		ConnectionStringProperty.OverrideMetadata(typeof(OdbcConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
	}

	public OdbcConnectionStringDesigner()
	{
		// Computed once from the running process; Bitness has no setter, so it never changes
		// afterwards.
		if (Environment.Is64BitProcess)
		{
			this.Bitness = "64-bit";
		}
		else
		{
			this.Bitness = "32-bit";
		}
	}

	public string Bitness { get; }

	/// <summary>
	/// The same collection instance stays bound as ItemsSource and is refreshed in place, so the
	/// binding never has to be reset.
	/// </summary>
	public ObservableCollection<OdbcRegistryEntry> Databases { get; } = [];

	/// <summary>
	/// Used to restore the selection by name after the list is refreshed; it becomes null whenever
	/// the selection is cleared.
	/// </summary>
	public OdbcRegistryEntry? DatabasesSelected { get; set; }

	protected RadComboBox? PART_ListDatabases { get; private set; }

	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();

		this.PART_ListDatabases = this.GetTemplateChild("PART_ListDatabases") as RadComboBox;
		if (this.PART_ListDatabases is not null)
		{
			this.PART_ListDatabases.DropDownOpened += this.PART_ListDatabases_DropDownOpened;
			this.PART_ListDatabases.SelectionChanged += this.PART_ListDatabases_SelectionChanged;

			this.PART_ListDatabases.ItemsSource = this.Databases;
		}
	}

	private void PART_ListDatabases_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// Marks the routed event handled so that it does not bubble on to selector controls
		// further up the tree.
		e.Handled = true;

		// Only the first added item is taken; a cleared selection has no added items, so the
		// result is null.
		this.DatabasesSelected = e.AddedItems
			.OfType<OdbcRegistryEntry>()
			.FirstOrDefault();
	}

	private async void PART_ListDatabases_DropDownOpened(object? sender, EventArgs e)
	{
		// Dependency property values are read here on the UI thread, because a DependencyObject
		// cannot be read from the worker task.
		string CS = this.ConnectionString;
		bool IncludeSystem = this.DatabaseListSystemEnabled;
		bool IncludeUser = this.DatabaseListUserEnabled;

		// The registry read runs on a pool thread so that opening the drop-down does not block on
		// it.
		List<OdbcRegistryEntry> ListNew = await Task.Run(() => this.ListDatabasesAsync(CS, IncludeSystem, IncludeUser))
			.ContinueOnThisThread();

		// Captured before the collection changes, because removing the old selected entry fires
		// SelectionChanged and resets DatabasesSelected to null.
		OdbcRegistryEntry? SelectedItem = this.DatabasesSelected;
		List<OdbcRegistryEntry> ListOld = [.. this.Databases];

		// New entries are added before old ones are removed, so the list is never empty in
		// between; for a moment both sets are present.
		this.Databases.Add(ListNew);

		// Entries are new objects, so the old selection is found again by name. If a selected DSN
		// "Sales" is still listed, the new "Sales" entry gets selected; if it is gone, the
		// selection is cleared.
		OdbcRegistryEntry? SelectedItemNew = ListNew
			.Where(x => x.Name.AsText().Equals(SelectedItem?.Name))
			.FirstOrDefault();

		foreach (OdbcRegistryEntry Database in ListOld)
		{
			this.Databases.Remove(Database);
		}

		RadComboBox? PART = this.PART_ListDatabases;
		if (PART is not null)
		{
			PART.SelectedItem = SelectedItemNew;
		}
	}

	/// <summary>
	/// The ConnectionString argument is not read. The system list is taken before the user list and
	/// DistinctBy keeps the first occurrence, so with System {A, B} and User {B, C} the result is
	/// A, B (from System), C. DistinctBy compares names exactly while the sort ignores case, so
	/// "sales" and "Sales" both remain.
	/// </summary>
	private async Task<List<OdbcRegistryEntry>> ListDatabasesAsync(string ConnectionString, bool IncludeSystem, bool IncludeUser)
	{
		List<OdbcRegistryEntry> ListDistinct = [];

		try
		{
			List<OdbcRegistryEntry> List = [.. new (bool, OdbcRegistry)[] {
				(IncludeSystem, OdbcRegistry.System),
				(IncludeUser, OdbcRegistry.User)
			}
			.Where(x => x.Item1)
			.Select(x => x.Item2)
			.ToList()
			.SelectMany(x => x.List(), (x, y) => y)
			.DistinctBy(x => x.Name)];

			ListDistinct.AddRange(List);

			ListDistinct = [.. ListDistinct.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase)];
		}
		catch (Exception ex)
		{
			// A failure while reading either list leaves the result empty, so the drop-down
			// refresh then clears every entry.
			ex.Ignore();
		}

		return ListDistinct;
	}

	private static string? GetConnectionStringDatabase(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringDatabaseProperty);
	}

	private static void SetConnectionStringDatabase(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringDatabaseProperty, value);
	}

	private static bool GetDatabaseListSystemEnabled(DependencyObject d)
	{
		return (bool)d.GetValue(DatabaseListSystemEnabledProperty);
	}

	private static void SetDatabaseListSystemEnabled(DependencyObject d, bool value)
	{
		d.SetValue(DatabaseListSystemEnabledProperty, value);
	}

	private static bool GetDatabaseListUserEnabled(DependencyObject d)
	{
		return (bool)d.GetValue(DatabaseListUserEnabledProperty);
	}

	private static void SetDatabaseListUserEnabled(DependencyObject d, bool value)
	{
		d.SetValue(DatabaseListUserEnabledProperty, value);
	}

	public string? ConnectionStringDatabase
	{
		get => GetConnectionStringDatabase(this);
		set => SetConnectionStringDatabase(this, value);
	}

	public bool DatabaseListSystemEnabled
	{
		get => GetDatabaseListSystemEnabled(this);
		set => SetDatabaseListSystemEnabled(this, value);
	}

	public bool DatabaseListUserEnabled
	{
		get => GetDatabaseListUserEnabled(this);
		set => SetDatabaseListUserEnabled(this, value);
	}

	/// <summary>
	/// A fresh builder is made from the current string on each call. A null string leaves it empty,
	/// and text that does not parse makes the ConnectionString setter throw ArgumentException.
	/// </summary>
	private static OdbcConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
	{
		OdbcConnectionStringBuilder Builder = new();

		string? ConnectionString = d.GetValue(ConnectionStringProperty) as string;

		if (ConnectionString is not null)
		{
			Builder.ConnectionString = ConnectionString;
		}

		return Builder;
	}

	private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		try
		{
			OdbcConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

			UpdateConnectionString(d, Builder);
		}
		catch (ArgumentException ex)
		{
			// Text that does not parse yet is kept as typed, and the fields stay as they are.
			ex.Ignore();
		}
	}

	/// <summary>
	/// A cleared value is written as an empty string instead of null.
	/// </summary>
	private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OdbcConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		Builder.Dsn = (e.NewValue as string) ?? "";

		UpdateConnectionString(d, Builder);
	}

	/// <summary>
	/// Writing ConnectionString re-enters ConnectionStringChanged, which parses the new text and
	/// calls back into this method. There every value is now equal, so nothing more is set and the
	/// recursion ends. The string is replaced with the builder's normalised form once it parses.
	/// </summary>
	private static void UpdateConnectionString(DependencyObject d, OdbcConnectionStringBuilder Builder)
	{
		string? Dsn = Builder.Dsn;

		string? ConnectionString = Builder.ConnectionString;

		if (GetConnectionString(d) != ConnectionString)
		{
			SetConnectionString(d, ConnectionString);
		}

		if (GetConnectionStringDatabase(d) != Dsn)
		{
			SetConnectionStringDatabase(d, Dsn);
		}
	}

}

public partial class OracleConnectionStringDesigner : ConnectionStringDesignerBase
{
	// Constants
	private const int ConnectTimeout_Default = 30;

	/// <summary>
	/// Used by FormatDataSource whenever the host part is blank.
	/// </summary>
	private const string ConnectionStringServer_Default = "localhost";

	/// <summary>
	/// Default port, used when the port part is empty, and the first port option.
	/// </summary>
	private const int ConnectionStringPort_Default = 1521;
	private const int ConnectionStringPort_Admin = 54071;

	/// <summary>
	/// Default instance, used when the instance part is blank, and the first instance option.
	/// </summary>
	private const string ConnectionStringInstance_Default = "XEPDB1";
	private const string ConnectionStringInstance_Admin = "XE";

	// Dependency Property Registration
	public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty = DependencyProperty.Register(nameof(ConnectionStringConnectTimeout), typeof(int), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectTimeout_Default, ConnectionStringConnectTimeoutChanged));

	public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register(nameof(ConnectionStringUser), typeof(string), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringUserChanged));

	public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register(nameof(ConnectionStringPassword), typeof(string), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringPasswordChanged));

	public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register(nameof(ConnectionStringServer), typeof(string), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringServerChanged));

	/// <summary>
	/// No default value is given, so the port reads 0 until a connection string or the user sets
	/// it.
	/// </summary>
	public static readonly DependencyProperty ConnectionStringPortProperty = DependencyProperty.Register(nameof(ConnectionStringPort), typeof(int), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringPortChanged));

	public static readonly DependencyProperty ConnectionStringInstanceProperty = DependencyProperty.Register(nameof(ConnectionStringInstance), typeof(string), typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringInstanceChanged));

	static OracleConnectionStringDesigner()
	{
		ConnectionStringProperty.OverrideMetadata(typeof(OracleConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
	}

	/// <summary>
	/// Adds nothing to the base behaviour; this type has no template parts of its own.
	/// </summary>
	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
	}

	private static string? GetConnectionStringUser(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringUserProperty);
	}

	private static void SetConnectionStringUser(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringUserProperty, value);
	}

	public string? ConnectionStringUser
	{
		get => GetConnectionStringUser(this);
		set => SetConnectionStringUser(this, value);
	}

	private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		Builder.UserID = e.NewValue as string;

		UpdateConnectionString(d, Builder);
	}

	private static string? GetConnectionStringPassword(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringPasswordProperty);
	}

	private static void SetConnectionStringPassword(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringPasswordProperty, value);
	}

	public string? ConnectionStringPassword
	{
		get => GetConnectionStringPassword(this);
		set => SetConnectionStringPassword(this, value);
	}

	private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		Builder.Password = e.NewValue as string;

		UpdateConnectionString(d, Builder);
	}

	/// <summary>
	/// The only server option offered, and the same text as ConnectionStringServer_Default.
	/// </summary>
	public ObservableCollection<string> ConnectionStringServer_Options { get; } = ["localhost"];

	private static string? GetConnectionStringServer(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringServerProperty);
	}

	private static void SetConnectionStringServer(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringServerProperty, value);
	}

	public string? ConnectionStringServer
	{
		get => GetConnectionStringServer(this);
		set => SetConnectionStringServer(this, value);
	}

	private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		// The existing DataSource is parsed so that only the host is replaced. For example,
		// "db1:1521/XEPDB1" with the server set to "db2" becomes "db2:1521/XEPDB1".
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		(string? Host, int Port, string? Instance) = ParseDataSource(Builder.DataSource);

		Host = e.NewValue as string;

		Builder.DataSource = FormatDataSource(Host, Port, Instance);

		UpdateConnectionString(d, Builder);
	}

	public ObservableCollection<int> ConnectionStringPort_Options { get; } = [ConnectionStringPort_Default, ConnectionStringPort_Admin];

	private static int GetConnectionStringPort(DependencyObject d)
	{
		return (int)d.GetValue(ConnectionStringPortProperty);
	}

	private static void SetConnectionStringPort(DependencyObject d, int value)
	{
		d.SetValue(ConnectionStringPortProperty, value);
	}

	public int ConnectionStringPort
	{
		get => GetConnectionStringPort(this);
		set => SetConnectionStringPort(this, value);
	}

	private static void ConnectionStringPortChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		(string Host, int Port, string Instance) = ParseDataSource(Builder.DataSource);

		// Keeps host and instance. For example, "db1:1521/XE" with the port set to 54071 becomes
		// "db1:54071/XE".
		Port = (e.NewValue as int?) ?? ConnectionStringPort_Default;

		Builder.DataSource = FormatDataSource(Host, Port, Instance);

		UpdateConnectionString(d, Builder);
	}

	public ObservableCollection<string> ConnectionStringInstance_Options { get; } = [ConnectionStringInstance_Default, ConnectionStringInstance_Admin];

	private static string? GetConnectionStringInstance(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringInstanceProperty);
	}

	private static void SetConnectionStringInstance(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringInstanceProperty, value);
	}

	public string? ConnectionStringInstance
	{
		get => GetConnectionStringInstance(this);
		set => SetConnectionStringInstance(this, value);
	}

	private static void ConnectionStringInstanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		(string? Host, int Port, string? Instance) = ParseDataSource(Builder.DataSource);

		// A blank instance is replaced with XEPDB1 by FormatDataSource.
		Instance = e.NewValue as string;

		Builder.DataSource = FormatDataSource(Host, Port, Instance);

		UpdateConnectionString(d, Builder);
	}

	/// <summary>
	/// Pattern whitespace is ignored. The lazy Host group grows until the optional ":digits" and
	/// "/instance" parts can reach the end, so "db1:1521/X" gives db1, 1521 and X, and "db1/XE"
	/// gives db1, no port and XE. Text with non-digit characters after a colon stays in Host.
	/// </summary>
	[GeneratedRegex("^    (?<Host>(.*?))   (\\:(?<Port>[0-9]+?))?    (\\/(?<Instance>.*?))?  $", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
	private static partial Regex ParseDataSource_Regex { get; }

	protected static (string Host, int Port, string Instance) ParseDataSource(string? Input)
	{
		string Host = "";
		int Port = ConnectionStringPort_Default;
		string Instance = "";

		if (Input.IsNotBlank())
		{
			Match? Match = ParseDataSource_Regex.Match(Input);
			if (Match is not null && Match.Success)
			{
				Host = Match.Groups["Host"].Value;

				// The Port group only matches digits; when it is empty, the port falls back to
				// ConnectionStringPort_Default.
				int? _Port = Match.Groups["Port"].Value.Parse().AsInt().TryGetValue();
				Port = _Port ?? ConnectionStringPort_Default;

				Instance = Match.Groups["Instance"].Value;
			}
		}

		return (Host, Port, Instance);
	}

	/// <summary>
	/// Each blank part is replaced by its default, so the result always has all three parts. For
	/// example, (null, null, "") gives "localhost:1521/XEPDB1", and a stored "db1:1521" comes back
	/// as "db1:1521/XEPDB1" as soon as any field changes.
	/// </summary>
	protected static string FormatDataSource(string? Server, int? Port, string? Instance)
	{
		Server = new[] { Server, ConnectionStringServer_Default }
			.WhereIsNotBlank()
			.Coalesce();

		Port = Port ?? ConnectionStringPort_Default;

		Instance = new[] { Instance, ConnectionStringInstance_Default }
			.WhereIsNotBlank()
			.Coalesce();

		return $"{Server}:{Port}/{Instance}";
	}

	/// <summary>
	/// Builds a DataSource from the three field properties, with the same defaults as
	/// FormatDataSource.
	/// </summary>
	protected static string GetDataSource(DependencyObject d)
	{
		string? Host = GetConnectionStringServer(d);
		int Port = GetConnectionStringPort(d);
		string? Instance = GetConnectionStringInstance(d);

		return FormatDataSource(Host, Port, Instance);
	}

	private static int GetConnectionStringConnectTimeout(DependencyObject d)
	{
		return (int)d.GetValue(ConnectionStringConnectTimeoutProperty);
	}

	private static void SetConnectionStringConnectTimeout(DependencyObject d, int value)
	{
		d.SetValue(ConnectionStringConnectTimeoutProperty, value);
	}

	public int ConnectionStringConnectTimeout
	{
		get => GetConnectionStringConnectTimeout(this);
		set => SetConnectionStringConnectTimeout(this, value);
	}

	private static void ConnectionStringConnectTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

		// Replaces only the timeout in the parsed string and keeps every other key.
		Builder.ConnectionTimeout = (e.NewValue as int?) ?? ConnectTimeout_Default;

		UpdateConnectionString(d, Builder);
	}

	/// <summary>
	/// A fresh builder is made from the current string on each call; text that does not parse
	/// throws ArgumentException from the ConnectionString setter.
	/// </summary>
	private static OracleConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
	{
		OracleConnectionStringBuilder Builder = new();

		string? ConnectionString = d.GetValue(ConnectionStringProperty) as string;

		if (ConnectionString is not null)
		{
			Builder.ConnectionString = ConnectionString;
		}

		return Builder;
	}

	private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		try
		{
			OracleConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

			UpdateConnectionString(d, Builder);
		}
		catch (ArgumentException ex)
		{
			// Text that does not parse yet is kept as typed, and the fields stay as they are.
			ex.Ignore();
		}
	}

	/// <summary>
	/// ConnectionString is written first, so the nested ConnectionStringChanged and the field
	/// callbacks it sets off all see the new text. The outer calls then find the values equal and
	/// stop. Because the fields are taken from the reformatted DataSource, clearing the server
	/// gives "localhost:…", and the Server field then snaps back to "localhost". An empty
	/// DataSource shows an empty host, port 1521 and an empty instance.
	/// </summary>
	private static void UpdateConnectionString(DependencyObject d, OracleConnectionStringBuilder Builder)
	{
		(string Server, int Port, string Instance) = ParseDataSource(Builder.DataSource);

		string User = Builder.UserID;
		string Password = Builder.Password;

		string DataSource = Builder.DataSource;
		int ConnectTimeout = Builder.ConnectionTimeout;

		string? ConnectionString = Builder.ConnectionString;

		if (GetConnectionString(d) != ConnectionString)
		{
			SetConnectionString(d, ConnectionString);
		}

		if (GetConnectionStringServer(d) != Server)
		{
			SetConnectionStringServer(d, Server);
		}

		if (GetConnectionStringPort(d) != Port)
		{
			SetConnectionStringPort(d, Port);
		}

		if (GetConnectionStringInstance(d) != Instance)
		{
			SetConnectionStringInstance(d, Instance);
		}

		if(GetConnectionStringUser(d) != User)
		{
			SetConnectionStringUser(d, User);
		}

		if(GetConnectionStringPassword(d) != Password)
		{
			SetConnectionStringPassword(d, Password);
		}

		if (GetConnectionStringConnectTimeout(d) != ConnectTimeout)
		{
			SetConnectionStringConnectTimeout(d, ConnectTimeout);
		}
	}

}
