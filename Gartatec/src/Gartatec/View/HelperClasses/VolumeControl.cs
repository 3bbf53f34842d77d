/*
 * Provides a half-circle dial whose arrow, swept through 160 degrees, both shows and sets a
 * numeric value between MinValue and MaxValue. A mouse drag is turned into an angle, snapped to
 * the current step and converted to Value. Setting Value, MinValue or MaxValue from code goes the
 * other way and moves the arrow, except while a button is held. The embedded numeric input is
 * two-way bound to Value, MinValue and MaxValue through PropertyChanged. The Fine and Coarse radio
 * buttons choose which step drives snapping, rounding and the input's increment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// The designer attribute limits resizing in the form designer to the right edge, since height
    /// always follows width.
    /// </summary>
    [Designer(typeof(VolumeControlDesigner))]
    public class VolumeControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The arrow's swing runs from -80 to +80 degrees around straight up, 160 degrees in all,
        /// which is where the factors 1.6 and 0.625 below come from.
        /// </summary>
        private const double MinAngle = -80;
        private const double MaxAngle = 80;

        public enum ScaleType
        {
            Fine,
            Coarse
        }

        /// <summary>
        /// This is recomputed on every paint as the middle of the bottom edge, the pivot of the
        /// arrow.
        /// </summary>
        private Point _origin;
        private Brush _currentArrowColor = Brushes.Black;
        private bool _isMouseButtonPressed;
        /// <summary>
        /// The range starts at the int limits so that any value is accepted until the host sets
        /// real bounds.
        /// </summary>
        private double _minValue = int.MinValue;
        private double _maxValue = int.MaxValue;
        private double _actualCursorAngle;
        private double _value;
        private ScaleType _scale = ScaleType.Coarse;
        private double _stepFine;
        private double _stepCoarse;
        private double _step = 0.1;
        private bool _showValue = true;
        private bool _showScale = true;
        private Color _volumeBackColor = Color.Transparent;

        public VolumeControl()
        {
            InitializeComponent();
            // The bindings push changes both ways on each PropertyChanged, so typing in the input
            // sets Value, and Value, MinValue and MaxValue updates refresh the input.
            diValue.DataBindings.Add(new Binding("Value", this, "Value") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, ControlUpdateMode = ControlUpdateMode.OnPropertyChanged });
            diValue.DataBindings.Add(new Binding("MinValue", this, "MinValue") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, ControlUpdateMode = ControlUpdateMode.OnPropertyChanged });
            diValue.DataBindings.Add(new Binding("MaxValue", this, "MaxValue") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, ControlUpdateMode = ControlUpdateMode.OnPropertyChanged });
            CalculateSize();
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        private void CalculateSize()
        {
            if (Height < MinimumSize.Height)
                Height = MinimumSize.Height;

            // Height always ends as half the width, with integer division (a width of 233 gives
            // 116), so the half-ellipse drawn in DrawCircle is a true semicircle.
            Height = Width / 2;
        }

        public bool IsMouseButtonPressed
        {
            get { return _isMouseButtonPressed; }
            // The arrow is drawn red while a button is held and black otherwise; the caller has to
            // repaint.
            private set
            {
                _isMouseButtonPressed = value;
                _currentArrowColor = IsMouseButtonPressed ? Brushes.Red : Brushes.Black;
            }
        }

        private double ActualCursorAngle
        {
            get { return _actualCursorAngle; }
            set
            {
                // The angle is rounded to two decimals before the equality check, so changes below
                // that precision cause no redraw. Each real change repaints at once through
                // Invalidate and Update.
                value = Math.Round(value, 2);
                if (_actualCursorAngle.Equals(value))
                    return;
                _actualCursorAngle = value;
                Invalidate(false);
                Update();
            }
        }

        private void DrawCircle(PaintEventArgs e)
        {
            var graphic = e.Graphics;
            graphic.SmoothingMode = SmoothingMode.AntiAlias;
            // The rectangle is twice the control's height, so the arc from 180 through 360 degrees
            // is its upper half and fills the control. CloseFigure adds the flat bottom edge.
            var rect = new Rectangle(1, 1, Width - 4, Height * 2 - 4);
            var path = new GraphicsPath();
            path.AddArc(rect, 180, 180);
            path.CloseFigure();
            graphic.FillPath(new SolidBrush(VolumeBackColor), path);
            graphic.DrawPath(Pens.Black, path);
            _origin = new Point(Width / 2, Height);
            graphic.TranslateTransform(_origin.X, _origin.Y);
            // After the translation, rotation turns the whole arrow around the bottom centre; 0
            // points straight up and negative angles lean left.
            graphic.RotateTransform((float) ActualCursorAngle);
            var arrow = new Point[3];
            // The tip sits 2 px below the arc, and the 20 px wide base lies 20 px lower.
            arrow[0] = new Point(0, -(Height - 2));
            arrow[1] = new Point(-10, -(Height - 22));
            arrow[2] = new Point(10, -(Height - 22));
            graphic.FillPolygon(_currentArrowColor, arrow);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawCircle(e);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            CalculateSize();
            base.OnResize(e);
            Invalidate(false);
            Update();
        }

        /// <summary>
        /// Only the left button turns the arrow red, but any held button still drags the arrow in
        /// OnMouseMove.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IsMouseButtonPressed = true;
                Invalidate(false);
                Update();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsMouseButtonPressed = false;
            Invalidate(false);
            Update();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// A drag is turned into an angle measured from vertical through the bottom centre, snapped
        /// up to a step boundary and converted to Value.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.None)
            {
                base.OnMouseMove(e);
                return;
            }

            // hightDiff is the height above the bottom edge and widthDiff works out to e.X - Width
            // / 2, the signed offset from the centre.
            var hightDiff = Height - e.Y;
            var widthDiff = Width / 2 - (Width - e.X);
            // When widthDiff is 0 and the point is above the bottom edge, the division gives
            // +infinity and Atan gives 90, so calc becomes 0, pointing straight up.
            var tan = Math.Atan(hightDiff / (double)widthDiff) * 180 / Math.PI;

            double calc;
            // Left of centre the arctangent is negative. With widthDiff = -1 and hightDiff = 50,
            // tan is about -88.85 and calc is about -1.15. A point level with the bottom on the
            // left gives -90, which is clamped to -80.
            if (widthDiff < 0)
            {
                calc = -(float)(90 + tan);
                if (calc <= MinAngle)
                    calc = MinAngle;
            }
            else
            {
                calc = (float)(90 - tan);
                if (calc >= MaxAngle)
                    calc = MaxAngle;
            }
            // This snaps calc up to the first grid angle at or above it. With MinValue 0, MaxValue
            // 100 and Step 10, StepAngle is 16, so calc -70 becomes -64.
            var angle = MinAngle;
            while (angle < calc)
                angle += StepAngle;

            ActualCursorAngle = angle;

            // Because the button is held, the Value setter leaves the snapped angle alone rather
            // than recomputing it from the rounded value.
            Value = CalculateValueOfAngle(ActualCursorAngle);

            base.OnMouseMove(e);
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue.Equals(value)) return;
                _minValue = value;
                // MinValue does not re-clamp Value; only the arrow is recomputed from the current
                // Value.
                if (!IsMouseButtonPressed) ActualCursorAngle = CalculateAngelOfValue(Value);
                RaisePropertyChanged("MinValue");
            }
        }

        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue.Equals(value)) return;
                _maxValue = value;
                // A lower MaxValue drags MinValue down with it, so MinValue never ends above
                // MaxValue after this setter.
                if (MinValue > MaxValue)
                    MinValue = MaxValue;
                if (!IsMouseButtonPressed) ActualCursorAngle = CalculateAngelOfValue(Value);
                RaisePropertyChanged("MaxValue");
            }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                if (value >= MaxValue)
                {
                    value = MaxValue;
                }
                else if (value <= MinValue)
                {
                    value = MinValue;
                }
                else
                {
                    // Only values strictly inside the range are rounded with StepFine; the clamped
                    // bounds are kept exactly.
                    value = BusinessObject.HelperClasses.Math.Round(value, StepFine);
                }

                // An unchanged value raises no PropertyChanged, which ends the round trip through
                // the input's binding.
                if (_value.Equals(value)) return;
                _value = value;
                RaisePropertyChanged("Value");
                if (!IsMouseButtonPressed)
                    ActualCursorAngle = CalculateAngelOfValue(_value);
            }
        }

        /// <summary>
        /// The mapping is linear. With MinValue 0, MaxValue 100 and value 25, percent is 25 and the
        /// angle is -80 + 40 = -40.
        /// </summary>
        private double CalculateAngelOfValue(double value)
        {
            if (value <= MinValue)
                return MinAngle;
            if (value >= MaxValue)
                return MaxAngle;
            var max = MaxValue - MinValue;
            var percent = (value - MinValue) * (100 / max);
            return MinAngle + 1.6 * percent;
        }

        /// <summary>
        /// The angle is shifted to 0 to 160, rounded to whole degrees and scaled by 0.625 to a
        /// percent. With range 0 to 100 and Step 10, -64 becomes 16, then 10 percent, then a value
        /// of 10.
        /// </summary>
        private double CalculateValueOfAngle(double angle)
        {
            if (angle <= MinAngle)
                return MinValue;
            if (angle >= MaxAngle)
                return MaxValue;
            angle = MaxAngle + angle;
            var calc = 0.625 * Math.Round(Math.Abs(angle));
            var maxMinDifference = MaxValue - MinValue;
            return MinValue + BusinessObject.HelperClasses.Math.Round(maxMinDifference / 100 * calc, Step);
        }

        public double StepFine
        {
            get { return _stepFine; }
            set
            {
                if (_stepFine.Equals(value))
                    return;
                _stepFine = value;
                // StepFine reaches Step, and so the snapping grid and input increment, only while
                // Fine is selected.
                if (Scale == ScaleType.Fine)
                    Step = _stepFine;
            }
        }

        public double StepCoarse
        {
            get { return _stepCoarse; }
            set
            {
                if (_stepCoarse.Equals(value))
                    return;
                _stepCoarse = value;
                if (Scale == ScaleType.Coarse)
                    Step = _stepCoarse;
            }
        }

        public ScaleType Scale
        {
            get { return _scale; }
            set
            {
                if (_scale == value)
                    return;
                _scale = value;
                // Checking a radio button fires OnCheckedChanged, which sets Scale again; the
                // equality check above ends that loop.
                if (Scale == ScaleType.Fine)
                {
                    Step = StepFine;
                    ckbFine.Checked = true;
                }
                if (Scale == ScaleType.Coarse)
                {
                    Step = StepCoarse;
                    ckbCoarse.Checked = true;
                    // Switching to coarse re-rounds the current value, counted from MinValue, to the
                    // coarse step.
                    Value = MinValue + BusinessObject.HelperClasses.Math.Round(Value - MinValue, StepCoarse);
                }
            }
        }

        private double Step
        {
            get { return _step; }
            set
            {
                if (_step.Equals(value))
                    return;
                _step = value;
                // The up/down buttons of the input then move by the same step the dial snaps to.
                diValue.Increment = value;
            }
        }

        /// <summary>
        /// This is the number of degrees per step: 160 divided by the count of steps across the
        /// range.
        /// </summary>
        private double StepAngle
        {
            get { return 160d / ((MaxValue - MinValue) / Step); }
        }

        /// <summary>
        /// The construction code checks Coarse and fires this handler at start, which is harmless
        /// because Scale already defaults to Coarse.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            if (ckbFine.Checked)
                Scale = ScaleType.Fine;
            if (ckbCoarse.Checked)
                Scale = ScaleType.Coarse;
        }

        public bool ShowValue
        {
            get { return _showValue; }
            set
            {
                _showValue = value;
                diValue.Visible = value;
            }
        }

        public bool ShowScale
        {
            get { return _showScale; }
            set
            {
                _showScale = value;
                ckbFine.Visible = value;
                ckbCoarse.Visible = value;
                // The value input sits higher when the radio buttons are shown, leaving room for
                // them beneath.
                var hight = _showScale ? Height - 46 : Height - 25;
                diValue.Location = new Point(diValue.Location.X, hight);
                // Mono mend: Mono's layout leaves the bottom-anchored radio buttons higher than
                // designed, over the value; they are placed at the bottom edge like the value.
                ckbFine.Top = ckbCoarse.Top = Height - 23;
            }
        }

        public Color VolumeBackColor
        {
            get { return _volumeBackColor; }
            set
            {
                _volumeBackColor = value;
                // Refresh repaints at once so the new fill shows without waiting for another
                // change.
                Refresh();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The binding in the constructor listens to this event, so property names must match the
        /// bound names exactly.
        /// </summary>
        private void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        public string Accuracy
        {
            get { return diValue.DisplayFormat; }
            set
            {
                if (diValue.DisplayFormat == value)
                    return;
                diValue.DisplayFormat = value;
            }
        }

        public string StepFineText
        {
            get { return ckbFine.Text; }
            set { ckbFine.Text = value; }
        }

        public string StepCoarseText
        {
            get { return ckbCoarse.Text; }
            set { ckbCoarse.Text = value; }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Any ArgumentNullException from the base disposal is caught and ignored.
            try
            {
                base.Dispose(disposing);
            }
            catch (ArgumentNullException)
            {
            }
        }

        #endregion

        #region Windows-Formular-Designer generierter Code

        /// <summary>
        /// The input starts with a 0 to 4294967296 range, which the constructor's bindings then
        /// replace with MinValue and MaxValue. Coarse starts checked to match the _scale default.
        /// </summary>
        private void InitializeComponent()
        {
            this.diValue = new DevComponents.Editors.DoubleInput();
            this.ckbFine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbCoarse = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.diValue)).BeginInit();
            this.SuspendLayout();
            // 
            // diValue
            // 
            this.diValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.diValue.AutoOverwrite = true;
            this.diValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diValue.ForeColor = System.Drawing.Color.Black;
            this.diValue.Increment = 1D;
            this.diValue.Location = new System.Drawing.Point(90, 62);
            this.diValue.MaxValue = 4294967296D;
            this.diValue.MinValue = 0D;
            this.diValue.Name = "diValue";
            this.diValue.ShowUpDown = true;
            this.diValue.Size = new System.Drawing.Size(58, 21);
            this.diValue.TabIndex = 0;
            // 
            // ckbFine
            // 
            this.ckbFine.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ckbFine.AutoSize = true;
            this.ckbFine.BackgroundStyle.Class = "";
            this.ckbFine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbFine.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbFine.Location = new System.Drawing.Point(127, 92);
            this.ckbFine.Name = "ckbFine";
            this.ckbFine.Size = new System.Drawing.Size(46, 16);
            this.ckbFine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbFine.TabIndex = 1;
            this.ckbFine.TabStop = false;
            this.ckbFine.Text = "Fine";
            this.ckbFine.TextColor = System.Drawing.Color.Black;
            this.ckbFine.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // ckbCoarse
            // 
            this.ckbCoarse.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ckbCoarse.AutoSize = true;
            this.ckbCoarse.BackgroundStyle.Class = "";
            this.ckbCoarse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbCoarse.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.ckbCoarse.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbCoarse.Checked = true;
            this.ckbCoarse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCoarse.CheckValue = "Y";
            this.ckbCoarse.Location = new System.Drawing.Point(60, 92);
            this.ckbCoarse.Name = "ckbCoarse";
            this.ckbCoarse.Size = new System.Drawing.Size(61, 16);
            this.ckbCoarse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbCoarse.TabIndex = 2;
            this.ckbCoarse.Text = "Coarse";
            this.ckbCoarse.TextColor = System.Drawing.Color.Black;
            this.ckbCoarse.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // VolumeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ckbCoarse);
            this.Controls.Add(this.ckbFine);
            this.Controls.Add(this.diValue);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "VolumeControl";
            this.Size = new System.Drawing.Size(233, 115);
            ((System.ComponentModel.ISupportInitialize)(this.diValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Designer
        /// <summary>
        /// Removing the left, top and bottom handles leaves only width adjustable, because height
        /// always follows width.
        /// </summary>
        private class VolumeControlDesigner : ControlDesigner
        {
            public override SelectionRules SelectionRules
            {
                get { return base.SelectionRules & ~SelectionRules.LeftSizeable & ~SelectionRules.BottomSizeable & ~SelectionRules.TopSizeable; }
            }
        }
        #endregion

        private IContainer components;
        private DevComponents.Editors.DoubleInput diValue;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbFine;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbCoarse;
    }
}
