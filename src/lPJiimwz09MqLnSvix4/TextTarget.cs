using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DiiIcXwUPYPSGmL8f81;

namespace lPJiimwz09MqLnSvix4
{
    /// <summary>
    /// A text sprite, the one TextTween animates; it draws its text at its location.
    /// </summary>
    public class TextTarget : ImageControlBase
    {
        private string text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextTarget(string text)
        {
            this.text = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ooNtfjQ0o() => text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void n4q62bqqG(string a) => text = a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Paint(Graphics a)
        {
            Ew5E32Lt7I(a);
            a.DrawString(text, Control.DefaultFont, SystemBrushes.ControlText, 0f, 0f);
            sc(a);
        }
    }
}
