/*
 * Edits a MySQL connection string in WPF both as one string and as separate fields (server, port,
 * user, password, database, connect and command timeouts), and keeps the two in step through
 * MySqlConnectionStringBuilder. A change to any field builds a builder from the current
 * ConnectionString, overwrites that one setting and passes it to UpdateConnectionString. That
 * method writes the rendered string and every field back wherever they differ, and a new
 * ConnectionString is parsed the same way. The templated database combo box is filled each time
 * its drop-down opens. The server's databases are fetched on a worker task with the database
 * removed from the connection string, then swapped into the bound Databases collection, with the
 * selection carried over by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MySql.Data.MySqlClient;
using PostSharp.Patterns.Common;
using Telerik.Windows.Controls;

namespace Framework.Windows.Wpf.Controls;
/// <summary>
/// The template should supply a RadComboBox named PART_ListDatabases, which OnApplyTemplate looks
/// up by that exact name. Without it the field properties still work, but no database list is ever
/// loaded.
/// </summary>
[TemplatePart(Name = "PART_ListDatabases", Type = typeof(RadComboBox))]
public class MySqlConnectionStringDesigner : ConnectionStringDesignerBase
{
    // Defaults
    private const Int32 ConnectTimeout_Default = 30;
    /// <summary>
    /// Same two roles for the CommandTimeout property.
    /// </summary>
    private const Int32 CommandTimeout_Default = 120;

    /// <summary>
    /// 3306 is the standard MySQL port; it is the port property's default until a parsed connection
    /// string supplies another value.
    /// </summary>
    private const Int32 ConnectionStringPort_Default = 3306;
    /// <summary>
    /// Used as ItemsSource of the database combo box and refilled on each drop-down opening, with
    /// the new items added before the old ones are removed.
    /// </summary>
    public ObservableCollection<MySql.DatabaseJson> Databases { get; } = [];
    public ObservableCollection<Int32> ConnectionStringPort_Options { get; } = [3306, 33060];
    /// <summary>
    /// Plain property with no change notification. It is set by the SelectionChanged handler and by
    /// the drop-down refresh, which uses it to carry the selection across a refresh by name.
    /// </summary>
    public MySql.DatabaseJson DatabasesSelected { get; set; }

    private const Int32 ConnectionStringPort_X = 33060;

    #region DependencyProperty: ConnectionStringConnectTimeoutProperty
    public Int32 ConnectionStringConnectTimeout
    {
        get => GetConnectionStringConnectTimeout(this);
        set => SetConnectionStringConnectTimeout(this, value);
    }

    /// <summary>
    /// The default here shows only until a connection string is parsed; after that,
    /// UpdateConnectionString replaces it with the builder's value.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty = DependencyProperty.Register(name: nameof(ConnectionStringConnectTimeout), propertyType: typeof(Int32), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(defaultValue: ConnectTimeout_Default, propertyChangedCallback: ConnectionStringConnectTimeoutChanged));
    private static Int32 GetConnectionStringConnectTimeout(DependencyObject d) => (Int32)d.GetValue(ConnectionStringConnectTimeoutProperty);
    private static void SetConnectionStringConnectTimeout(DependencyObject d, Int32 value) => d.SetValue(ConnectionStringConnectTimeoutProperty, value);
    #endregion
    #region DependencyProperty: ConnectionStringCommandTimeoutProperty
    public Int32 ConnectionStringCommandTimeout
    {
        get => GetConnectionStringCommandTimeout(this);
        set => SetConnectionStringCommandTimeout(this, value);
    }

    public static readonly DependencyProperty ConnectionStringCommandTimeoutProperty = DependencyProperty.Register(name: nameof(ConnectionStringCommandTimeout), propertyType: typeof(Int32), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(defaultValue: CommandTimeout_Default, propertyChangedCallback: ConnectionStringCommandTimeoutChanged));
    private static Int32 GetConnectionStringCommandTimeout(DependencyObject d) => (Int32)d.GetValue(ConnectionStringCommandTimeoutProperty);
    private static void SetConnectionStringCommandTimeout(DependencyObject d, Int32 value) => d.SetValue(ConnectionStringCommandTimeoutProperty, value);
    #endregion

    #region DependencyProperty: ConnectionStringServerProperty
    public String ConnectionStringServer
    {
        get => GetConnectionStringServer(this);
        set => SetConnectionStringServer(this, value);
    }

    /// <summary>
    /// No default value, so Server starts as null. Its callback also runs when
    /// UpdateConnectionString pushes a parsed value here, and then changes nothing because the
    /// builder already holds that value.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register(name: nameof(ConnectionStringServer), propertyType: typeof(String), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(propertyChangedCallback: ConnectionStringServerChanged));

    private static String GetConnectionStringServer(DependencyObject d) => (String)d.GetValue(ConnectionStringServerProperty);
    private static void SetConnectionStringServer(DependencyObject d, String value) => d.SetValue(ConnectionStringServerProperty, value);
    #endregion
    #region DependencyProperty: ConnectionStringPortProperty

    public Int32 ConnectionStringPort
    {
        get => GetConnectionStringPort(this);
        set => SetConnectionStringPort(this, value);
    }

    public static readonly DependencyProperty ConnectionStringPortProperty = DependencyProperty.Register(name: nameof(ConnectionStringPort), propertyType: typeof(Int32), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(defaultValue: ConnectionStringPort_Default, propertyChangedCallback: ConnectionStringPortChanged));

    private static Int32 GetConnectionStringPort(DependencyObject d) => (Int32)d.GetValue(ConnectionStringPortProperty);
    private static void SetConnectionStringPort(DependencyObject d, Int32 value) => d.SetValue(ConnectionStringPortProperty, value);
    #endregion
    #region DependencyProperty: ConnectionStringUserProperty

    public String ConnectionStringUser
    {
        get => GetConnectionStringUser(this);
        set => SetConnectionStringUser(this, value);
    }

    public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register(name: nameof(ConnectionStringUser), propertyType: typeof(String), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(propertyChangedCallback: ConnectionStringUserChanged));
    private static String GetConnectionStringUser(DependencyObject d) => (String)d.GetValue(ConnectionStringUserProperty);
    private static void SetConnectionStringUser(DependencyObject d, String value) => d.SetValue(ConnectionStringUserProperty, value);
    #endregion
    #region DependencyProperty: ConnectionStringPasswordProperty

    public String ConnectionStringPassword
    {
        get => GetConnectionStringPassword(this);
        set => SetConnectionStringPassword(this, value);
    }

    /// <summary>
    /// The callback stores the password in the builder, so it is also part of the ConnectionString
    /// text that is written back.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register(name: nameof(ConnectionStringPassword), propertyType: typeof(String), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(propertyChangedCallback: ConnectionStringPasswordChanged));
    private static String GetConnectionStringPassword(DependencyObject d) => (String)d.GetValue(ConnectionStringPasswordProperty);
    private static void SetConnectionStringPassword(DependencyObject d, String value) => d.SetValue(ConnectionStringPasswordProperty, value);
    #endregion
    #region DependencyProperty: ConnectionStringDatabaseProperty

    public String ConnectionStringDatabase
    {
        get => GetConnectionStringDatabase(this);
        set => SetConnectionStringDatabase(this, value);
    }

    /// <summary>
    /// Its callback turns a null database into an empty string before storing it in the builder.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register(name: nameof(ConnectionStringDatabase), propertyType: typeof(String), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(propertyChangedCallback: ConnectionStringDatabaseChanged));
    private static String GetConnectionStringDatabase(DependencyObject d) => (String)d.GetValue(ConnectionStringDatabaseProperty);
    private static void SetConnectionStringDatabase(DependencyObject d, String value) => d.SetValue(ConnectionStringDatabaseProperty, value);
    #endregion

    #region DependencyProperty: DatabaseListEnabledProperty
    public Boolean DatabaseListEnabled
    {
        get => GetDatabaseListEnabled(this);
        set => SetDatabaseListEnabled(this, value);
    }

    /// <summary>
    /// Default true. No callback is registered, so changing it neither touches the connection
    /// string nor refreshes the list.
    /// </summary>
    public static readonly DependencyProperty DatabaseListEnabledProperty = DependencyProperty.Register(name: nameof(DatabaseListEnabled), propertyType: typeof(Boolean), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(defaultValue: true));
    private static Boolean GetDatabaseListEnabled(DependencyObject d) => (Boolean)d.GetValue(DatabaseListEnabledProperty);
    private static void SetDatabaseListEnabled(DependencyObject d, Boolean value) => d.SetValue(DatabaseListEnabledProperty, value);
    #endregion
    #region DependencyProperty: DatabaseListSystemEnabledProperty
    public Boolean DatabaseListSystemEnabled
    {
        get => GetDatabaseListSystemEnabled(this);
        set => SetDatabaseListSystemEnabled(this, value);
    }

    /// <summary>
    /// Read when the drop-down opens. False, the default, keeps only databases whose type is
    /// NonSystem; true keeps every database returned.
    /// </summary>
    public static readonly DependencyProperty DatabaseListSystemEnabledProperty = DependencyProperty.Register(name: nameof(DatabaseListSystemEnabled), propertyType: typeof(Boolean), ownerType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(defaultValue: false));
    private static Boolean GetDatabaseListSystemEnabled(DependencyObject d) => (Boolean)d.GetValue(DatabaseListSystemEnabledProperty);
    private static void SetDatabaseListSystemEnabled(DependencyObject d, Boolean value) => d.SetValue(DatabaseListSystemEnabledProperty, value);
    #endregion

    static MySqlConnectionStringDesigner()
    {
        // ConnectionString is registered by the base class. Overriding its metadata for this type
        // adds the callback that splits a new string into the field properties, and because the
        // static constructor runs before any instance exists, every instance gets it.
        ConnectionStringProperty.OverrideMetadata(forType: typeof(MySqlConnectionStringDesigner), typeMetadata: new PropertyMetadata(propertyChangedCallback: ConnectionStringChanged));
    }

    /// <summary>
    /// Null when the applied template has no such part. The drop-down handler reads it only after
    /// that drop-down has opened, which requires the part to exist.
    /// </summary>
    protected RadComboBox PART_ListDatabases { get; private set; }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // UI Bindings of Combo Boxes
        this.PART_ListDatabases = this.GetTemplateChild(nameof(this.PART_ListDatabases)) as RadComboBox;
        // The lookup uses 'as', so a part of another type counts as missing and no handlers are
        // attached.
        if (this.PART_ListDatabases != null)
        {
            // Combo Box Databases
            this.PART_ListDatabases.DropDownOpened += this.PART_ListDatabases_DropDownOpened;
            this.PART_ListDatabases.SelectionChanged += this.PART_ListDatabases_SelectionChanged;
            // The combo box shows the Databases collection itself, so the Add and Remove calls in
            // the refresh reach it through collection change notifications.
            this.PART_ListDatabases.ItemsSource = this.Databases;
        }
    }

    private void PART_ListDatabases_SelectionChanged(Object sender, SelectionChangedEventArgs e)
    {
        // Marking the routed event handled stops it from bubbling to the containers of this
        // control.
        e.Handled = true;
        // Only the first added item counts. When the selection is cleared, AddedItems is empty and
        // DatabasesSelected becomes null.
        this.DatabasesSelected = e.AddedItems.OfType<MySql.DatabaseJson>().FirstOrDefault();
    }

    /// <summary>
    /// An exception thrown in this async void handler is not caught here. ListDatabasesAsync
    /// catches its own failures and returns a list instead.
    /// </summary>
    private async void PART_ListDatabases_DropDownOpened(Object sender, EventArgs e)
    {
        // The dependency properties are read here, on the UI thread, because the lambda given to
        // Task.Run runs on a thread-pool thread where they must not be accessed.
        var CS = this.ConnectionString;
        var IncludeSystem = this.DatabaseListSystemEnabled;
        // The lines after this await change the bound collection and the combo box, and so must
        // run on the UI thread.
        var Databases_New = await Task.Run(() => this.ListDatabasesAsync(CS, IncludeSystem)).ContinueOnThisThread();

        // Backup
        var SelectedItem = this.DatabasesSelected;
        // Copy of the current items, taken before the new ones are added, so the old entries can
        // be removed by reference afterwards.
        var Databases_Old = this.Databases.ToList();

        // Add
        this.Databases.Add(Databases_New);

        // Restore
        this.DatabasesSelected = Databases_New.Where(x => x.Name.AsText().Equals(SelectedItem?.Name)).FirstOrDefault();
        // Matching is by name because the fetched entries are new objects. If 'sales' was selected
        // and 'sales' is among the new results, the new 'sales' object becomes selected; if it is
        // missing or nothing was selected, the selection becomes null. The old items are still
        // listed at this point, so the selection moves before they go.
        this.PART_ListDatabases.SelectedItem = this.DatabasesSelected;
        // The old items are removed last, so a failed fetch, which returns an empty list, leaves
        // the combo box empty.
        foreach (var item in Databases_Old)
        {
            this.Databases.Remove(item);
        }
    }
    /// <summary>
    /// Returns the server's databases sorted by name. Any exception is swallowed and the list
    /// collected so far is returned, which is normally empty.
    /// </summary>
    private async Task<List<MySql.DatabaseJson>> ListDatabasesAsync(String ConnectionString, Boolean IncludeSystem)
    {
        List<MySql.DatabaseJson> x = [];
        try
        {
            // Remove DB from CS
            MySqlConnectionStringBuilder Builder = new(ConnectionString);
            // Clearing the database means the listing connects with only server, port, credentials
            // and timeouts, so it does not depend on the database currently chosen.
            Builder.Database = "";

            // New Database Connection
            MySql.MySqlHelper Rx = new();
            Rx.ConnectionString = Builder.ConnectionString;

            // The asynchronous listing is collected into a list, then appended to x.
            var Databases = await Rx.Databases.ListAsync().ToListAsync().DefaultAwait();
            x.Add(Databases);

            // Order By Name
            x = x.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase).ToList();
            // The filter runs after sorting, so the result keeps the case-insensitive order.
            // 'beta', 'Alpha' and 'mysql' sort to 'Alpha', 'beta', 'mysql', and if only 'mysql'
            // has a type other than NonSystem, the result is 'Alpha', 'beta'.
            if (!IncludeSystem)
            {
                // Filter Only NonSystem
                x = x.Where(x => x.Type == MySql.MySqlDatabaseType.NonSystem).ToList();
            }

        }
        catch (Exception ex)
        {
            // Connection, authentication and query failures all end here, and the caller sees them
            // only as an empty list.
            ex.Ignore();
        }
        return x;
    }
    #region Property
    /// <summary>
    /// Starts from an empty builder when ConnectionString is null or not a string, so the builder's
    /// defaults fill every setting. A string that does not parse makes the assignment throw an
    /// ArgumentException.
    /// </summary>
    private static MySqlConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
    {
        MySqlConnectionStringBuilder x = new();
        if (d.GetValue(ConnectionStringProperty) is String CS)
        {
            // Initialize Builder
            x.ConnectionString = CS;
        }
        return x;
    }

    /// <summary>
    /// Runs for every new ConnectionString value, including those written by UpdateConnectionString
    /// itself. In that case the parsed fields already match, so nothing further is set.
    /// </summary>
    private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);
            UpdateConnectionString(d, Builder);
        }
        catch (ArgumentException ex)
        {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }

    /// <summary>
    /// Each field callback follows one pattern: rebuild from the current string, change one
    /// setting, then write everything back. For example, with server 'a' in ConnectionString,
    /// setting Server to 'b' renders a string with server 'b'. Writing that string raises
    /// ConnectionStringChanged, which parses server 'b' and finds the fields equal, and the outer
    /// update then has nothing left to change.
    /// </summary>
    private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed Server
        Builder.Server = e.NewValue as String;
        UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// The property holds an Int32 and the builder a UInt32, hence the double cast on the new
    /// value.
    /// </summary>
    private static void ConnectionStringPortChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed Port
        Builder.Port = (UInt32)(Int32)e.NewValue;
        UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed User
        Builder.UserID = e.NewValue as String;
        UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringConnectTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed ConnectTimeout
        var Value = (UInt32)Math.Max(0, (e.NewValue as Int32?).GetValueOrDefault(ConnectTimeout_Default));

        // Negative values are clamped to zero before the unsigned cast, so -5 is stored as 0. A
        // value that is not an Int32 falls back to 30.
        Builder.ConnectionTimeout = Value;
        UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringCommandTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed CommandTimeout
        var Value = (UInt32)Math.Max(0, (e.NewValue as Int32?).GetValueOrDefault(CommandTimeout_Default));

        // Clamped the same way as the connect timeout, with 120 as the fallback, so -1 becomes 0.
        Builder.DefaultCommandTimeout = Value;
        UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed Password
        Builder.Password = e.NewValue as String;
        UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        MySqlConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // User Changed Database
        Builder.Database = (e.NewValue as String) ?? "";
        // Unlike the other string fields, null was mapped to an empty string above before reaching
        // the builder.
        UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// The shared write-back used by every callback. It reads all settings from the builder,
    /// including those the caller did not change, and sets each property only where its current
    /// value differs, so a pass over matching values starts no further callbacks.
    /// </summary>
    private static void UpdateConnectionString(DependencyObject d, MySqlConnectionStringBuilder Builder)
    {
        // Parse
        var v_Server = Builder.Server;
        var v_Port = (Int32)Builder.Port;
        var v_User = Builder.UserID;
        var v_Password = Builder.Password;
        var v_Database = Builder.Database;

        var v_ConnectTimeout = (Int32)Builder.ConnectionTimeout;
        var v_CommandTimeout = (Int32)Builder.DefaultCommandTimeout;
        // This is the builder's own rendering, so text that parses is replaced by that form rather
        // than kept as typed.
        var v_ConnectionString = Builder.ConnectionString;

        if (GetConnectionString(d) != v_ConnectionString)
        {
            // The string is written first. Its callback reparses it and may already set the field
            // properties, so the checks below then find them equal.
            SetConnectionString(d, v_ConnectionString);
        }
        if (GetConnectionStringServer(d) != v_Server)
        {
            SetConnectionStringServer(d, v_Server);
        }
        if (GetConnectionStringPort(d) != v_Port)
        {
            SetConnectionStringPort(d, v_Port);
        }
        if (GetConnectionStringUser(d) != v_User)
        {
            SetConnectionStringUser(d, v_User);
        }
        if (GetConnectionStringPassword(d) != v_Password)
        {
            SetConnectionStringPassword(d, v_Password);
        }
        if (GetConnectionStringDatabase(d) != v_Database)
        {
            SetConnectionStringDatabase(d, v_Database);
        }

        if (GetConnectionStringConnectTimeout(d) != v_ConnectTimeout)
        {
            SetConnectionStringConnectTimeout(d, v_ConnectTimeout);
        }
        if (GetConnectionStringCommandTimeout(d) != v_CommandTimeout)
        {
            SetConnectionStringCommandTimeout(d, v_CommandTimeout);
        }
    }
    #endregion
}
