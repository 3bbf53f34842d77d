// Stand-in for the DotNetBar types Command, ICommand, ICommandSource, CommandManager, MessageBoxEx, Office2007Form, StyleManager, ElementStyle, LabelX, ButtonX, PanelEx and the style enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eStyle { Office2007Blue, Office2007Silver }
    public enum eDotNetBarStyle { Office2007, Office2010, StyleManagerControlled, VS2005 }
    public enum eCornerType { Square, Rounded }
    public enum eStyleBorderType { None, Solid }
    public enum eStyleTextAlignment { Near, Center }
    public enum eColorSchemePart { ItemText, PanelBorder, PanelText }
    public enum eBorderType { SingleLine }
    public enum eBorderSide { None, All }
    public enum eButtonColor { BlueWithBackground, OrangeWithBackground }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eCheckBoxPosition { Left, Right }
    public enum eItemAlignment { Near, Far }
    public enum eOrientation { Horizontal, Vertical }
    public enum eProgressItemType { Standard, Marquee }
    public enum eShortcut { None, F2 }
    public enum eSuperTabLayoutType { SingleLine, MultiLine }
    public enum eSuperTabStyle { Office2007, VisualStudio2008Dock }

    public interface ICommand
    {
        bool Checked { get; }
        event EventHandler Executed;
        void Execute(object source);
    }

    public interface ICommandSource
    {
        ICommand Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>A source that shows the state of its command (the stand-in's own controls).</summary>
    internal interface ICommandFollower
    {
        void Follow(Command command, string property);
    }

    /// <summary>An action with its text, image and state; the sources registered for it show that state.</summary>
    public class Command : ICommand
    {
        internal readonly List<ICommandSource> Sources = new List<ICommandSource>();
        private string _text;
        private Image _image;
        private bool _enabled = true, _visible = true, _checked;

        public string Text { get { return _text; } set { _text = value; Changed(nameof(Text)); } }
        public Image Image { get { return _image; } set { _image = value; Changed(nameof(Image)); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(nameof(Enabled)); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(nameof(Visible)); } }
        public bool Checked { get { return _checked; } set { if (_checked == value) return; _checked = value; Changed(nameof(Checked)); } }

        public event CancelEventHandler PreviewExecuted;
        public event EventHandler Executed;

        public void Execute() { Execute(null); }

        /// <summary>Raises PreviewExecuted, which may cancel, then Executed; the sender is the source (or the command).</summary>
        public void Execute(object source)
        {
            CancelEventArgs preview = new CancelEventArgs();
            PreviewExecuted?.Invoke(source ?? this, preview);
            if (!preview.Cancel) Executed?.Invoke(source ?? this, EventArgs.Empty);
        }

        private void Changed(string property)
        {
            foreach (ICommandSource source in Sources.ToArray()) (source as ICommandFollower)?.Follow(this, property);
        }
    }

    public static class CommandManager
    {
        public static void RegisterCommand(ICommandSource source, ICommand command)
        {
            Command c = command as Command;
            if (c == null || c.Sources.Contains(source)) return;
            c.Sources.Add(source);
            (source as ICommandFollower)?.Follow(c, null);
        }

        public static void UnRegisterCommandSource(ICommandSource source, ICommand command)
        {
            (command as Command)?.Sources.Remove(source);
        }

        /// <summary>Swaps the command of a source: the old one is unregistered, the new one registered.</summary>
        internal static ICommand Swap(ICommandSource source, ICommand old, ICommand value)
        {
            if (old != null) UnRegisterCommandSource(source, old);
            if (value != null) RegisterCommand(source, value);
            return value;
        }

        /// <summary>Shows the command's state on a control: one property, or all of them when property is null.</summary>
        internal static void Follow(Control control, Command command, string property)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke((Action)(() => Follow(control, command, property)));
                return;
            }
            bool all = property == null;
            if (all || property == nameof(Command.Enabled)) control.Enabled = command.Enabled;
            if (all || property == nameof(Command.Visible)) control.Visible = command.Visible;
            if ((all || property == nameof(Command.Text)) && command.Text != null) control.Text = command.Text;
            if ((all || property == nameof(Command.Image)) && command.Image != null)
            {
                if (control is ButtonBase button) button.Image = command.Image;
                if (control is Label label) label.Image = command.Image;
            }
            if ((all || property == nameof(Command.Checked)) && control is CheckBox box) box.Checked = command.Checked;
        }
    }

    /// <summary>Shows a standard message box and returns the user's answer.</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class Office2007Form : Form
    {
        /// <summary>
        /// Only stored in this stub; DotNetBar's Office2007Form uses it to draw a glass window
        /// frame.
        /// </summary>
        public bool EnableGlass { get; set; }
    }

    public class StyleManager : Component
    {
        /// <summary>
        /// ManagerStyle and ManagerColorTint are only stored here, unlike DotNetBar's StyleManager,
        /// which recolors the application's controls when they change.
        /// </summary>
        public StyleManager(IContainer container) { container?.Add(this); }
        public eStyle ManagerStyle { get; set; }
        public Color ManagerColorTint { get; set; }
    }

    /// <summary>Look of a control's background or border; kept, not drawn.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderBottomColor { get; set; }
        public int BorderWidth { get; set; }
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
    }

    /// <summary>
    /// Has no members in this stub, unlike DotNetBar's, which carries the clicked link's HRef and
    /// Name.
    /// </summary>
    public class MarkupLinkClickEventArgs : EventArgs { }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    /// <summary>A label that shows its command's text and image; text in markup is shown without its tags.</summary>
    public class LabelX : Label, ICommandSource, ICommandFollower
    {
        private ICommand _command;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }
        public ICommand Command { get { return _command; } set { _command = CommandManager.Swap(this, _command, value); } }
        public object CommandParameter { get; set; }

        /// <summary>Raised when the label is clicked while its text holds a link (&lt;a&gt;).</summary>
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        void ICommandFollower.Follow(Command command, string property) { CommandManager.Follow(this, command, property); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // This stub raises the event for a click anywhere on a label whose text contains "<a",
            // unlike DotNetBar, which raises it only when the link itself is clicked.
            if (Text != null && Text.Contains("<a")) MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, bounds.Left, bounds.Top + (bounds.Height - Image.Height) / 2, Image.Width, Image.Height);
                bounds = new Rectangle(bounds.Left + Image.Width + 2, bounds.Top, Math.Max(0, bounds.Width - Image.Width - 2), bounds.Height);
            }
            TextFormatFlags flags = (WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis)
                | (TextAlignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left)
                | (TextLineAlignment == StringAlignment.Center ? TextFormatFlags.VerticalCenter : TextLineAlignment == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.Top);
            string text = Regex.Replace(Text ?? "", "<br/?>", Environment.NewLine);
            TextRenderer.DrawText(e.Graphics, Regex.Replace(text, "<[^>]*>", ""), Font, bounds, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    /// <summary>A button that runs its command when clicked and shows the command's state.</summary>
    public class ButtonX : Button, ICommandSource, ICommandFollower
    {
        private ICommand _command;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ICommand Command { get { return _command; } set { _command = CommandManager.Swap(this, _command, value); } }
        public object CommandParameter { get; set; }

        void ICommandFollower.Follow(Command command, string property) { CommandManager.Follow(this, command, property); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Command?.Execute(this);
        }
    }

    /// <summary>Look of a PanelEx; kept, only the border drawn.</summary>
    public class ItemStyle
    {
        public class ColorPart
        {
            public Color Color { get; set; }
            public eColorSchemePart ColorSchemePart { get; set; }
        }

        public ColorPart BackColor1 { get; } = new ColorPart();
        public ColorPart BackColor2 { get; } = new ColorPart();
        public ColorPart BorderColor { get; } = new ColorPart();
        public ColorPart ForeColor { get; } = new ColorPart();
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        private eBorderSide _borderSide;
        internal event EventHandler BorderSideChanged;
        public eBorderSide BorderSide { get { return _borderSide; } set { _borderSide = value; BorderSideChanged?.Invoke(this, EventArgs.Empty); } }
        public int BorderWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public int GradientAngle { get; set; }
    }

    public class PanelEx : Panel
    {
        public PanelEx() { Style.BorderSideChanged += (sender, e) => Invalidate(); }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>The border is drawn where the style has one on all sides (e.g. a selected picture).</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Style.BorderSide != eBorderSide.All || Style.BorderWidth <= 0) return;
            using (var pen = new Pen(Style.BorderColor.Color, Style.BorderWidth))
                e.Graphics.DrawRectangle(pen, Style.BorderWidth / 2f, Style.BorderWidth / 2f, Width - Style.BorderWidth, Height - Style.BorderWidth);
        }
    }
}
