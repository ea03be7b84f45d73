#pragma warning disable 1591

namespace ConfigEditor {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Fluent.RibbonWindow, global::System.ComponentModel.INotifyPropertyChanged {
        #region Fields
        private global::System.Windows.Visibility etat;
        private global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        #endregion

        #region Constructors
        #region Public Constructors
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public MainWindow() {
            this.InitializeComponent();
            // The array includes the executable path as its first element, followed by the
            // arguments. The control receives all of them, including the file to open.
            Uc.Init(System.Environment.GetCommandLineArgs());
            Directories.ItemsSource = Uc.ListeProperties.Directories;
            // Subscribes after Init, so notifications raised during initialisation are not
            // forwarded.
            Uc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Uc_PropertyChanged);
        }
        #endregion
        #endregion

        #region Methods
        #region Public Methods
        #region Event Handlers
        /// <summary>
        /// Handles the Click event of the AddSection control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void AddSection(object sender, System.Windows.RoutedEventArgs e) {
            Uc.AddSection();
        }
        
        /// <summary>
        /// Handles the Click event of the DelSection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DelSection(object sender, System.Windows.RoutedEventArgs e) {
            Uc.RemoveSection();
        }
        
        /// <summary>
        /// Handles the Click event of the ShowInherits control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ShowInherits(object sender, System.Windows.RoutedEventArgs e) {
            // The field starts at default(Visibility), which is Visible. The first click therefore
            // collapses inherited settings and sets the header to "Show". This matches the initial
            // "Hide" header in the XAML.
            etat = (etat == global::System.Windows.Visibility.Collapsed) ? global::System.Windows.Visibility.Visible : global::System.Windows.Visibility.Collapsed;
            if ((etat == global::System.Windows.Visibility.Visible))
                ShowInherit.Header = "Hide";
            else
                ShowInherit.Header = "Show";
            // Passes the new state, so the header and the control always agree after a click.
            Uc.ShowInherits(etat);
        }
        
        /// <summary>
        /// Handles the Click event of the Save control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Save(object sender, System.Windows.RoutedEventArgs e) {
            // Both Save buttons, the one on the Edit tab and the one on the Save tab, route here
            // and use the options on the Save tab.
            Save();
        }
        
        /// <summary>
        /// Save this instance.
        /// </summary>
        private void Save() {
            System.Configuration.ConfigurationSaveMode mode;
            // Full wins over Minimal, and Modified is the fallback. The XAML checks Modified at
            // startup, and the SaveMode group keeps exactly one option selected.
            if ((radioSaveFull.IsChecked.Value == true))
                mode = System.Configuration.ConfigurationSaveMode.Full;
            else
                if ((radioSaveMinimum.IsChecked.Value == true))
                    mode = System.Configuration.ConfigurationSaveMode.Minimal;
                else
                    mode = System.Configuration.ConfigurationSaveMode.Modified;
            // The force flag comes straight from the ForceSave check box.
            Uc.Save(true, mode, ForceSave.IsChecked.Value);
        }
        
        /// <summary>
        /// Handles Click event of the AddItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddItem(object sender, System.Windows.RoutedEventArgs e) {
            Uc.AddItem();
        }
        
        /// <summary>
        /// Handles Click event of the DelItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DelItem(object sender, System.Windows.RoutedEventArgs e) {
            // Only an item that can be removed is deleted; a selected section stays.
            if (Uc.ItemCanRemove)
                Uc.RemoveSection();
        }
        #endregion

        /// <summary>
        /// Handles the Closing event of the Windows control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void WindowsClosing(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Closes the control before the handler is detached, so property changes raised while
            // closing still reach this window's subscribers.
            Uc.Close();
            // Unsubscribing works because delegates with the same target and method compare equal.
            // After this, the control no longer holds a reference to this window through the
            // handler.
            Uc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Uc_PropertyChanged);
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when property value changed.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler expected;
                global::System.ComponentModel.PropertyChangedEventHandler current = this._propertyChanged;
                do {
                    expected = current;
                    global::System.ComponentModel.PropertyChangedEventHandler combined = (global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(expected, value);
                    // Adds the handler without a lock. The loop swaps in the combined delegate
                    // only if the field still holds the value read, and retries when another
                    // thread changed it in between.
                    current = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref this._propertyChanged, combined, expected);
                }
                while (current != expected);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler expected;
                global::System.ComponentModel.PropertyChangedEventHandler current = this._propertyChanged;
                do {
                    expected = current;
                    global::System.ComponentModel.PropertyChangedEventHandler remaining = (global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(expected, value);
                    // Removes the handler with the same compare-and-retry loop as add, so
                    // concurrent add and remove calls do not lose each other's changes.
                    current = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref this._propertyChanged, remaining, expected);
                } while (current != expected);
            }
        }
        #endregion

        #region Properties
        #region Public Properties
        /// <summary>
        /// is modified ?
        /// </summary>
        public System.Windows.Visibility IsModified {
            get {
                // Returns Hidden rather than Collapsed, so the modified indicator keeps its layout
                // space whether or not it is shown.
                if (Uc.IsModified)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Hidden;
            }
        }
        #endregion
        #endregion

        #region Protected Methods
        /// <summary>
        /// Triggers the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void PropertyChange(string propertyName) {
            // With no subscribers nothing is raised.
            if ((this._propertyChanged != null))
                this._propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handles the PropertyChanged event of the Uc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Uc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Forwards the control's property name unchanged. Window bindings only update for
            // names the control itself raises. Another file shows its own search directories.
            if (e.PropertyName == "File")
                Directories.ItemsSource = Uc.ListeProperties.Directories;
            PropertyChange(e.PropertyName);
        }
        
        /// <summary>
        /// Handles the <see cref="E:Edit" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Edit(object sender, System.Windows.RoutedEventArgs e) {
            Uc.EditItem();
        }
        
        /// <summary>
        /// Handles the <see cref="E:UndoActionBtn" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UndoActionBtn(object sender, System.Windows.RoutedEventArgs e) {
            Uc.Undo();
        }
        
        /// <summary>
        /// Handles the <see cref="E:RedoActionBtn" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void RedoActionBtn(object sender, System.Windows.RoutedEventArgs e) {
            Uc.Redo();
        }
        
        /// <summary>
        /// Handles the Click event of the RemoveDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveDirectory(object sender, System.Windows.RoutedEventArgs e) {
            // The Tag is bound to the directory entry in DirectoryTemplate, so it identifies which
            // directory this row's "X" button removes.
            string directory = (sender as System.Windows.Controls.Button).Tag as string;
            Uc.ListeProperties.Directories.RemoveDirectory(directory);
        }
        #endregion
        #endregion
    }
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
    }
 }

#pragma warning restore 1591
