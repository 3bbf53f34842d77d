// Stand-in for the DotNetBar types GroupPanel, CheckBoxX, TextBoxX, ComboBoxEx and ProgressBarX (DevComponents.DotNetBar.Controls).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A group of controls under a caption.</summary>
    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
    }

    /// <summary>
    /// A check box that runs its command when clicked and shares its checked state with the command.
    /// As a radio button it stays checked when clicked again and unchecks the radio buttons beside it.
    /// </summary>
    public class CheckBoxX : CheckBox, ICommandSource, ICommandFollower
    {
        private ICommand _command;
        private eCheckBoxStyle _checkBoxStyle;

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return _checkBoxStyle; }
            set { _checkBoxStyle = value; AutoCheck = value != eCheckBoxStyle.RadioButton; Invalidate(); }
        }

        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public object CheckValue { get; set; }
        public Color TextColor { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ICommand Command { get { return _command; } set { _command = CommandManager.Swap(this, _command, value); } }
        public object CommandParameter { get; set; }

        void ICommandFollower.Follow(Command command, string property) { CommandManager.Follow(this, command, property); }

        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton) Checked = true;
            base.OnClick(e);
            Command?.Execute(this);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control sibling in Parent.Controls)
                    if (sibling != this && sibling is CheckBoxX radio && radio.CheckBoxStyle == eCheckBoxStyle.RadioButton) radio.Checked = false;
            if (Command is Command command) command.Checked = Checked;
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (CheckBoxStyle != eCheckBoxStyle.RadioButton) { base.OnPaint(e); return; }
            Control back = this;
            while (back.BackColor == Color.Transparent && back.Parent != null) back = back.Parent;
            e.Graphics.Clear(back.BackColor);
            int size = 13, top = (Height - size) / 2;
            ControlPaint.DrawRadioButton(e.Graphics, 0, top, size, size, (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive));
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(size + 3, 0, Width - size - 3, Height), Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    /// <summary>A combo box that runs its command when the user picks an item; it draws its items itself when owner drawn.</summary>
    public class ComboBoxEx : ComboBox, ICommandSource, ICommandFollower
    {
        private ICommand _command;

        public eDotNetBarStyle Style { get; set; }
        public ICommand Command { get { return _command; } set { _command = CommandManager.Swap(this, _command, value); } }
        public object CommandParameter { get; set; }

        void ICommandFollower.Follow(Command command, string property) { CommandManager.Follow(this, command, property); }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            Command?.Execute(this);
        }

        /// <summary>Mono leaves a bound combo box without a selection when its list is replaced and the position stays; the item at the position is selected again.</summary>
        protected override void SetItemsCore(System.Collections.IList items)
        {
            base.SetItemsCore(items);
            if (DataManager != null && DataManager.Position < Items.Count) SelectedIndex = DataManager.Position;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color ChunkColor { get; set; }
        public Color ChunkColor2 { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eOrientation Orientation { get; set; }
        public bool TextVisible { get; set; }
        public new eDotNetBarStyle Style { get; set; }

        /// <summary>A vertical bar is drawn over the plain (horizontal) one, filled from the bottom.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Orientation != eOrientation.Vertical) return;
            int filled = Maximum > Minimum ? (int)((long)Height * (Value - Minimum) / (Maximum - Minimum)) : 0;
            e.Graphics.Clear(BackColor);
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Highlight : SystemBrushes.ControlDark, 0, Height - filled, Width, filled);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>Marquee runs the bar without end (progress unknown); Standard shows Value.</summary>
        public eProgressItemType ProgressType
        {
            get { return base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }
    }
}
