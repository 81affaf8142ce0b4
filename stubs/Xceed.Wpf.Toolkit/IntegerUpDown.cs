// Stand-in for Xceed.Wpf.Toolkit.IntegerUpDown: a TextBox edited as a nullable whole number, kept at or above Minimum.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int?), typeof(IntegerUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int?), typeof(IntegerUpDown),
                new PropertyMetadata(null, (d, e) => d.CoerceValue(ValueProperty)));

        public int? Minimum
        {
            get { return (int?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            int? v = (int?)value;
            int? min = ((IntegerUpDown)d).Minimum;
            return v.HasValue && min.HasValue && v < min ? min : v;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IntegerUpDown box = (IntegerUpDown)d;
            string text = e.NewValue == null ? "" : e.NewValue.ToString();
            if (box.Text != text) box.Text = text;
        }

        /// <summary>
        /// Typed text becomes the value when it is a whole number; empty text clears it.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            int parsed;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (int.TryParse(Text, out parsed)) Value = parsed;
        }

        /// <summary>
        /// Up and Down arrow keys step the value by one.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Value = (Value ?? Minimum ?? 0) + (e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// On leaving the box, text that is not a valid value is put back to the value.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            Text = Value == null ? "" : Value.ToString();
        }
    }
}
