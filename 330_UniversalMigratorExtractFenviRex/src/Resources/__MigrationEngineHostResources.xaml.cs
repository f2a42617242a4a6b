namespace UniversalMigrator.Extract.FenviRex.Wpf.Resources
{
  public class __MigrationEngineHostResources : System.Windows.ResourceDictionary, System.Windows.Markup.IComponentConnector
  {
    private bool _contentLoaded;

    /// <summary>
    ///   Initializes the elements and properties of the source dictionary.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "11.0.0.0")]
    public void InitializeComponent()
    {
      if (_contentLoaded) { return; }
      _contentLoaded = true;
      System.Uri resourceLocater = new System.Uri("/UniversalMigrator.Extract.FenviRex.Wpf;V26.11.20.1610;component/resources/__migrationenginehostresources.xaml" +
              "", System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "11.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      this._contentLoaded = true;
    }

    public __MigrationEngineHostResources()
    {
    }
  }
}
