/*
 * Presents a PostgreSQL connection string as separate editable fields (server, port, user,
 * password, database, connect and command timeouts) and keeps them in step with the whole string.
 * Each field change parses the current string into an NpgsqlConnectionStringBuilder and applies
 * that one value. UpdateConnectionString then writes the rebuilt string and each field back,
 * setting only values that differ, so the chain of change callbacks settles. A change to the whole
 * string runs the same path in the other direction. Opening the database drop-down queries the
 * server in the background and swaps the results into the Databases collection, keeping the
 * selection by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Framework;
using Npgsql;

namespace Framework.Windows.Wpf.Controls;

/// <summary>
/// The template may supply a RadComboBox named PART_ListDatabases; without it the control still
/// edits the string but offers no database list.
/// </summary>
[TemplatePart( Name = "PART_ListDatabases" , Type = typeof( RadComboBox ) )]
public class NpgsqlConnectionStringDesigner : ConnectionStringDesignerBase {
    /// <summary>
    /// Initial values of the two timeout properties, and the fallbacks the timeout callbacks use
    /// when the new value is not a boxed Int32.
    /// </summary>
    private const int ConnectTimeout_Default = 30;
    private const int CommandTimeout_Default = 120;
    /// <summary>
    /// Initial port value and the two choices exposed through ConnectionStringPort_Options.
    /// </summary>
    private const int ConnectionStringPort_Default = 5432;
    private const int ConnectionStringPort_Alternate = 5433;

    public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty = DependencyProperty.Register( "ConnectionStringConnectTimeout" , typeof( Int32 ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectTimeout_Default , ConnectionStringConnectTimeoutChanged ) );
    public static readonly DependencyProperty ConnectionStringCommandTimeoutProperty = DependencyProperty.Register( "ConnectionStringCommandTimeout" , typeof( Int32 ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( CommandTimeout_Default , ConnectionStringCommandTimeoutChanged ) );
    /// <summary>
    /// Server, user, password and database are registered without a default, so they start null
    /// until the string or the user sets them.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register( "ConnectionStringServer" , typeof( String ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringServerChanged ) );
    public static readonly DependencyProperty ConnectionStringPortProperty = DependencyProperty.Register( "ConnectionStringPort" , typeof( Int32 ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringPort_Default , ConnectionStringPortChanged ) );
    public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register( "ConnectionStringUser" , typeof( String ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringUserChanged ) );
    public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register( "ConnectionStringPassword" , typeof( String ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringPasswordChanged ) );
    public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register( "ConnectionStringDatabase" , typeof( String ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringDatabaseChanged ) );
    /// <summary>
    /// DatabaseListSystemEnabled defaults to false, so template databases are filtered out of the
    /// drop-down unless it is turned on.
    /// </summary>
    public static readonly DependencyProperty DatabaseListEnabledProperty = DependencyProperty.Register( "DatabaseListEnabled" , typeof( Boolean ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( true ) );
    public static readonly DependencyProperty DatabaseListSystemEnabledProperty = DependencyProperty.Register( "DatabaseListSystemEnabled" , typeof( Boolean ) , typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( false ) );

    public NpgsqlConnectionStringDesigner() : base() {
    }
    /// <summary>
    /// Plain auto-property, so its changes raise no property notification; it is set by the combo
    /// box selection handler and used after a refresh to reselect the same database by name.
    /// </summary>
    public DatabaseJson? DatabasesSelected { get; set; }

    private static String? GetConnectionStringServer( DependencyObject d ) => (String?)d.GetValue( ConnectionStringServerProperty );
    private static void SetConnectionStringServer( DependencyObject d , String? value ) => d.SetValue( ConnectionStringServerProperty , value );
    public String? ConnectionStringServer {
        get => GetConnectionStringServer( this );
        set => SetConnectionStringServer( this , value );
    }

    private static Int32 GetConnectionStringPort( DependencyObject d ) => (Int32)d.GetValue( ConnectionStringPortProperty );
    private static void SetConnectionStringPort( DependencyObject d , Int32 value ) => d.SetValue( ConnectionStringPortProperty , value );
    public Int32 ConnectionStringPort {
        get => GetConnectionStringPort( this );
        set => SetConnectionStringPort( this , value );
    }

    private static Int32 GetConnectionStringConnectTimeout( DependencyObject d ) => (Int32)d.GetValue( ConnectionStringConnectTimeoutProperty );
    private static void SetConnectionStringConnectTimeout( DependencyObject d , Int32 value ) => d.SetValue( ConnectionStringConnectTimeoutProperty , value );
    public Int32 ConnectionStringConnectTimeout {
        get => GetConnectionStringConnectTimeout( this );
        set => SetConnectionStringConnectTimeout( this , value );
    }

    private static Int32 GetConnectionStringCommandTimeout( DependencyObject d ) => (Int32)d.GetValue( ConnectionStringCommandTimeoutProperty );
    private static void SetConnectionStringCommandTimeout( DependencyObject d , Int32 value ) => d.SetValue( ConnectionStringCommandTimeoutProperty , value );
    public Int32 ConnectionStringCommandTimeout {
        get => GetConnectionStringCommandTimeout( this );
        set => SetConnectionStringCommandTimeout( this , value );
    }

    private static String? GetConnectionStringUser( DependencyObject d ) => (String?)d.GetValue( ConnectionStringUserProperty );
    private static void SetConnectionStringUser( DependencyObject d , String? value ) => d.SetValue( ConnectionStringUserProperty , value );
    public String? ConnectionStringUser {
        get => GetConnectionStringUser( this );
        set => SetConnectionStringUser( this , value );
    }

    private static String? GetConnectionStringPassword( DependencyObject d ) => (String?)d.GetValue( ConnectionStringPasswordProperty );
    private static void SetConnectionStringPassword( DependencyObject d , String? value ) => d.SetValue( ConnectionStringPasswordProperty , value );
    public String? ConnectionStringPassword {
        get => GetConnectionStringPassword( this );
        set => SetConnectionStringPassword( this , value );
    }

    private static String? GetConnectionStringDatabase( DependencyObject d ) => (String?)d.GetValue( ConnectionStringDatabaseProperty );
    private static void SetConnectionStringDatabase( DependencyObject d , String? value ) => d.SetValue( ConnectionStringDatabaseProperty , value );
    public String? ConnectionStringDatabase {
        get => GetConnectionStringDatabase( this );
        set => SetConnectionStringDatabase( this , value );
    }
    /// <summary>
    /// Obtiene o establece la bandera que indica si se puede obtener la lista de bases de datos.
    /// </summary>
    private static Boolean GetDatabaseListEnabled( DependencyObject d ) => (Boolean)d.GetValue( DatabaseListEnabledProperty );

    private static void SetDatabaseListEnabled( DependencyObject d , Boolean value ) => d.SetValue( DatabaseListEnabledProperty , value );
    public Boolean DatabaseListEnabled {
        get => GetDatabaseListEnabled( this );
        set => SetDatabaseListEnabled( this , value );
    }
    /// <summary>
    /// Obtiene o establece la bandera que indica si se permite mostrar las bases de datos <c>POSTGRE SYSTEM</c>.
    /// </summary>
    private static Boolean GetDatabaseListSystemEnabled( DependencyObject d ) => (Boolean)d.GetValue( DatabaseListSystemEnabledProperty );

    private static void SetDatabaseListSystemEnabled( DependencyObject d , Boolean value ) => d.SetValue( DatabaseListSystemEnabledProperty , value );
    public Boolean DatabaseListSystemEnabled {
        get => GetDatabaseListSystemEnabled( this );
        set => SetDatabaseListSystemEnabled( this , value );
    }
    /// <summary>
    /// Item source of the drop-down; the drop-down handler refills it in place rather than
    /// replacing it, so the combo box stays bound to the same instance.
    /// </summary>
    public ObservableCollection<DatabaseJson> Databases { get; } = [];
    public ObservableCollection<Int32> ConnectionStringPort_Options { get; } = [ConnectionStringPort_Default, ConnectionStringPort_Alternate];
    protected RadComboBox? PART_ListDatabases { get; private set; }
    /// <summary>
    /// ConnectionStringProperty is inherited; overriding its metadata here attaches
    /// ConnectionStringChanged, so edits to the whole string flow back into the fields of this
    /// designer.
    /// </summary>
    static NpgsqlConnectionStringDesigner() {
        ConnectionStringProperty.OverrideMetadata( typeof( NpgsqlConnectionStringDesigner ) , new PropertyMetadata( ConnectionStringChanged ) );
    }
    /// <summary>
    /// Returns a builder parsed from the current ConnectionString, or an empty builder when the
    /// value is null or not a string; assigning malformed text throws ArgumentException, which
    /// ConnectionStringChanged catches.
    /// </summary>
    private static NpgsqlConnectionStringBuilder GetConnectionStringBuilder( DependencyObject d ) {
        var Builder = new NpgsqlConnectionStringBuilder();
        if ( d.GetValue( ConnectionStringProperty ) is String CS ) {
            Builder.ConnectionString = CS;
        }
        return Builder;
    }
    /// <summary>
    /// Runs both when the string is typed and when UpdateConnectionString writes it back; in the
    /// second case the fields already match, so its own update pass sets nothing further.
    /// </summary>
    private static void ConnectionStringChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        try {
            var Builder = GetConnectionStringBuilder( d );
            UpdateConnectionString( d , Builder );
        } catch (ArgumentException ex) {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }
    private static void ConnectionStringServerChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        Builder.Host = e.NewValue as String;
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringPortChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        Builder.Port = (Int32)e.NewValue;
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringUserChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        Builder.Username = e.NewValue as String;
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringConnectTimeoutChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        // The property is Int32-typed, so the fallback of 30 applies only if NewValue is somehow
        // not a boxed Int32; the command timeout below works the same way with 120.
        Builder.Timeout = ( e.NewValue as Int32? ).GetValueOrDefault( ConnectTimeout_Default );
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringCommandTimeoutChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        Builder.CommandTimeout = ( e.NewValue as Int32? ).GetValueOrDefault( CommandTimeout_Default );
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringPasswordChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        Builder.Password = e.NewValue as String;
        UpdateConnectionString( d , Builder );
    }
    private static void ConnectionStringDatabaseChanged( DependencyObject d , DependencyPropertyChangedEventArgs e ) {
        var Builder = GetConnectionStringBuilder( d );
        // A null database is handed to the builder as empty text rather than null.
        Builder.Database = e.NewValue as String ?? String.Empty;
        UpdateConnectionString( d , Builder );
    }
    /// <summary>
    /// Example: with string Host=db;Port=5432, the port field changes to 5433. The builder yields a
    /// string with Port=5433, and setting it re-enters ConnectionStringChanged. That inner pass
    /// finds the string and the port field already equal, so it sets nothing and the recursion
    /// stops after one level.
    /// </summary>
    private static void UpdateConnectionString( DependencyObject d , NpgsqlConnectionStringBuilder Builder ) {
        // Keys missing from the string come back as the builder's own defaults, not the constants
        // at the top of the class, so clearing the string resets the fields to those builder
        // values.
        var Server = Builder.Host;
        var Port = Builder.Port;
        var User = Builder.Username;
        var Password = Builder.Password;
        var Database = Builder.Database;
        var ConnectTimeout = Builder.Timeout;
        var CommandTimeout = Builder.CommandTimeout;
        var CS = Builder.ConnectionString;
        // The string is written before the fields, and each write happens only on a difference; an
        // unconditional set would start another round of callbacks.
        if ( GetConnectionString( d ) != CS ) {
            SetConnectionString( d , CS );
        }
        if ( GetConnectionStringServer( d ) != Server ) {
            SetConnectionStringServer( d , Server );
        }
        if ( GetConnectionStringPort( d ) != Port ) {
            SetConnectionStringPort( d , Port );
        }
        if ( GetConnectionStringUser( d ) != User ) {
            SetConnectionStringUser( d , User );
        }
        if ( GetConnectionStringPassword( d ) != Password ) {
            SetConnectionStringPassword( d , Password );
        }
        if ( GetConnectionStringDatabase( d ) != Database ) {
            SetConnectionStringDatabase( d , Database );
        }
        if ( GetConnectionStringConnectTimeout( d ) != ConnectTimeout ) {
            SetConnectionStringConnectTimeout( d , ConnectTimeout );
        }
        if ( GetConnectionStringCommandTimeout( d ) != CommandTimeout ) {
            SetConnectionStringCommandTimeout( d , CommandTimeout );
        }
    }

    /// <summary>
    /// Looks up the combo box each time a template is applied, connects its drop-down and selection
    /// events, and binds it to Databases.
    /// </summary>
    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
        PART_ListDatabases = GetTemplateChild( "PART_ListDatabases" ) as RadComboBox;
        if ( PART_ListDatabases is not null ) {
            PART_ListDatabases.DropDownOpened += PART_ListDatabases_DropDownOpened;
            PART_ListDatabases.SelectionChanged += PART_ListDatabases_SelectionChanged;
            PART_ListDatabases.ItemsSource = Databases;
        }
    }
    private void PART_ListDatabases_SelectionChanged( Object sender , SelectionChangedEventArgs e ) {
        // Marking the routed event handled stops it from bubbling to ancestors of the combo box.
        e.Handled = true;
            // Takes the first added DatabaseJson, or null when the selection was cleared.
            DatabasesSelected = e.AddedItems.OfType<DatabaseJson>().FirstOrDefault();
    }
    /// <summary>
    /// Reads the connection string and the system flag before the await, so the background query
    /// uses the values in effect when the list opened.
    /// </summary>
    private async void PART_ListDatabases_DropDownOpened( Object? sender , EventArgs e ) {
        var CS = ConnectionString;
        var IncludeSystem = DatabaseListSystemEnabled;
        // ListDatabasesAsync swallows its own errors, so a failed query arrives here as a list
        // rather than an exception.
        var d = await Task.Run( () => ListDatabasesAsync( CS , IncludeSystem ) ).ContinueOnThisThread();
        var SelectedItem = DatabasesSelected;
        // Snapshot of the current items; they are removed only after the new items are added and
        // selected, so the removal does not take away the item being selected.
        var y = Databases.ToList();
        Databases.Add( d );
        // Reselects the database whose name matches the previous choice; with no match the
        // selection becomes null, and with an empty result the drop-down ends up empty once the
        // old items are removed.
        DatabasesSelected = d.Where( x => x.Name.AsText().Equals( SelectedItem?.Name ) ).FirstOrDefault();
        // This handler is subscribed only when the part was found, so the part is present here.
        PART_ListDatabases!.SelectedItem = DatabasesSelected;
        foreach ( var x in y ) {
            Databases.Remove( x );
        }
    }

    /// <summary>
    /// Lists the server's databases using the given string with its Database cleared, so the
    /// listing does not depend on a database already chosen. Names are sorted case-insensitively
    /// with the invariant culture, so alpha, Beta and gamma come out in that order. Template
    /// databases are dropped unless IncludeSystem is true.
    /// </summary>
    private async Task<List<DatabaseJson>> ListDatabasesAsync( String ConnectionString , Boolean IncludeSystem ) {
        var List = new List<DatabaseJson>();
        try {
            var CS = new NpgsqlConnectionStringBuilder( ConnectionString );
            CS.Database = String.Empty;
            var h = new NpgSqlHelper() {
                ConnectionString = CS.ConnectionString
            };
            var d_aux = await h.Databases.ListAsync().ToListAsync();
            List.AddRange( d_aux );
            List = [.. List.OrderBy( x => x.Name , StringComparer.InvariantCultureIgnoreCase )];
            if ( !IncludeSystem ) {
                List = [.. List.Where( x => !x.IsTemplate )];
            }
        }catch (Exception ex) {
            // The list is filled only after the query completes, so a failed query, such as a
            // wrong host or password, yields an empty list instead of an exception.
            _ = ex.Ignore();
        }
        return List;
    }
}
