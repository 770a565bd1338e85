/*
 * Code-behind for a spin control holding an integer Value between MinValue and MaxValue. Its up
 * and down buttons step Value by one and clamp it at the bounds, and the four dependency
 * properties let XAML bind and style the control. Value itself has no coercion, so a bound value
 * outside the range is only pulled back by the buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ReCalcPackagePrice.UserControls
{
    /// <summary>
    /// NumericUpDown.xaml の相互作用ロジック
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        /// <summary>
        /// Defaults are Value 0, MinValue 0 and MaxValue 30 unless the XAML sets them.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(NumericUpDown), new PropertyMetadata(0));
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(int), typeof(NumericUpDown), new PropertyMetadata(0));
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(NumericUpDown), new PropertyMetadata(30));
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(NumericUpDown), new PropertyMetadata("xxx桁数"));

        public NumericUpDown()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // A transparent rather than null background makes the whole control area
                // hit-testable; the designer keeps its own background.
                this.Background = Brushes.Transparent;
            }
        }


        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            // Clamps at the top: with MaxValue 30, Value 29 becomes 30 and Value 30 stays 30; a
            // Value already above the maximum jumps straight to it.
            if (Value + 1 >= MaxValue)
            {
                Value = MaxValue;
                return;
            }
            Value += 1;
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            // Clamps at the bottom: with MinValue 0, Value 1 becomes 0 and Value 0 stays 0.
            if (Value - 1 <= MinValue)
            {
                Value = MinValue;
                return;
            }
            Value  -= 1;
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
