/*
 * Defines a WPF user control that exposes two dependency properties for binding from XAML: a
 * header text and the selected composition item. The header falls back to a fixed default string.
 * Any change to the selected item runs a callback that writes the new value back as the property's
 * current value.
 */
using System.Windows;
using System.Windows.Controls;
using ReCalcPackagePrice.Models.Package;
namespace ReCalcPackagePrice.UserControls
{
    /// <summary>
    /// PackageCompositionControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PackageCompositionControl : UserControl
    {
        public PackageCompositionControl()
        {
            // Loads the control's XAML layout, so it must run before any named element is used.
            this.InitializeComponent();
        }

        /// <summary>
        /// The registered name must match the wrapper property's name so that XAML bindings
        /// resolve.
        /// </summary>
        public static readonly DependencyProperty HeaderStringProperty =
            DependencyProperty.Register("HeaderString", typeof(string),
            typeof(PackageCompositionControl), new PropertyMetadata("規定値"));

        public string HeaderString
        {
            set { this.SetValue(HeaderStringProperty, value); }
            get { return (string)this.GetValue(HeaderStringProperty); }
        }

        public static readonly DependencyProperty SelectedCompositionItemProperty =
            DependencyProperty.Register("SelectedCompositionItem", typeof(Composition),
            typeof(PackageCompositionControl), new PropertyMetadata(new Composition(), OnChange));

        public Composition SelectedCompositionItem
        {
            // Bindings and styles call SetValue directly and skip this wrapper, so logic added
            // here would not run for them.
            set { this.SetValue(SelectedCompositionItemProperty, value); }
            get { return (Composition)this.GetValue(SelectedCompositionItemProperty); }
        }

        private static void OnChange(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var control = obj as PackageCompositionControl;
            // The callback only acts when the owner is this control type.
            if (control == null) { return; }
            // SetCurrentValue keeps a binding on the property, which SetValue would replace.
            control.SetCurrentValue(SelectedCompositionItemProperty, e.NewValue);
        }
    }
}
