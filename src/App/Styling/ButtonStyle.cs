/*
 * Groups a button's look into two colors, four on/off flags and one ChartPen per interaction
 * state, each exposed through a plain get/set property with no checks or change notification. The
 * constructor sets the defaults in a fixed order, and callers replace whole pens or colors through
 * the setters.
 */
namespace App.Styling
{
    using System.ComponentModel;
    using System.Drawing;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ButtonStyle
    {
        /// <summary>
        /// Each state starts with its own new pen, so editing one state's pen leaves the other
        /// states unchanged.
        /// </summary>
        private ChartPen normalState;
        private ChartPen hoverState;
        private ChartPen pressedState;
        private ChartPen disabledState;
        private ChartPen focusedState;
        private ChartPen selectedState;
        private ChartPen checkedState;
        private Color foreColor;
        private Color backColor;
        private bool visible;
        private bool enabled;
        private bool bordered;
        private bool focusable;

        public ButtonStyle()
        {
            foreColor = Color.DarkGreen;
            backColor = Color.DarkGreen;
            visible = true;
            enabled = true;
            bordered = true;
            focusable = true;
            // Runs while the seven pen fields are still null, so the code it calls must not read
            // them. Any pen it assigns is replaced by the new pens created just below. It already
            // sees the flag and color values set above.
            InitializeDefaults(this);
            normalState = new ChartPen();
            hoverState = new ChartPen();
            pressedState = new ChartPen();
            disabledState = new ChartPen();
            focusedState = new ChartPen();
            selectedState = new ChartPen();
            checkedState = new ChartPen();
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Bordered
        {
            get { return bordered; }
            set { bordered = value; }
        }

        /// <summary>
        /// The setter stores whatever it is given, including null or a pen that another state also
        /// uses.
        /// </summary>
        public ChartPen NormalState
        {
            get { return normalState; }
            set { normalState = value; }
        }

        public ChartPen HoverState
        {
            get { return hoverState; }
            set { hoverState = value; }
        }

        public ChartPen PressedState
        {
            get { return pressedState; }
            set { pressedState = value; }
        }

        public ChartPen DisabledState
        {
            get { return disabledState; }
            set { disabledState = value; }
        }

        public ChartPen FocusedState
        {
            get { return focusedState; }
            set { focusedState = value; }
        }

        public ChartPen SelectedState
        {
            get { return selectedState; }
            set { selectedState = value; }
        }

        public ChartPen CheckedState
        {
            get { return checkedState; }
            set { checkedState = value; }
        }

        /// <summary>
        /// Defaults to true like the other three flags, and this class does not link it to Enabled
        /// or Visible.
        /// </summary>
        public bool Focusable
        {
            get { return focusable; }
            set { focusable = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
    }
}
