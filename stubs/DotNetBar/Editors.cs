// Stand-in for the DotNetBar types IntegerInput, DoubleInput and ComboItem (DevComponents.Editors).
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>A number box whose Value stays within MinValue..MaxValue (a value outside is clamped); ValueChanged lets a binding on Value follow the user.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
        public bool AutoOverwrite { get; set; }
        public new int Value { get { return (int)base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
    }

    /// <summary>A number box whose Value stays within MinValue..MaxValue (a value outside is clamped); ValueChanged lets a binding on Value follow the user.</summary>
    public class DoubleInput : NumericUpDown
    {
        private string _displayFormat;

        public DoubleInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
        public bool AutoOverwrite { get; set; }
        public new double Value { get { return (double)base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value)); } }
        public double MinValue { get { return (double)Minimum; } set { Minimum = (decimal)value; } }
        public double MaxValue { get { return (double)Maximum; } set { Maximum = (decimal)value; } }
        public new double Increment { get { return (double)base.Increment; } set { base.Increment = (decimal)value; } }
        public bool IsInputReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }

        /// <summary>A number format such as "0.0"; the digits after the point are the decimals shown.</summary>
        public string DisplayFormat
        {
            get { return _displayFormat; }
            set
            {
                _displayFormat = value;
                int point = (value ?? "").IndexOf('.');
                DecimalPlaces = point < 0 ? 0 : value.Length - point - 1;
            }
        }
    }

    public class ComboItem
    {
        public string Text { get; set; }
        public override string ToString() { return Text; }
    }
}
