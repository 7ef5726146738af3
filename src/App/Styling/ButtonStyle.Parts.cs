namespace App.Styling
{
    using System.Drawing;

    public partial class ButtonStyle
    {
        private ChartPen activeState;
        private Color gradientStartColor;
        private Color gradientEndColor;

        public ChartPen ActiveState
        {
            get { return activeState; }
            set { activeState = value; }
        }

        public Color GradientStartColor
        {
            get { return gradientStartColor; }
            set { gradientStartColor = value; }
        }

        public Color GradientEndColor
        {
            get { return gradientEndColor; }
            set { gradientEndColor = value; }
        }

        internal static void InitializeDefaults(ButtonStyle a)
        {
        }
    }
}
