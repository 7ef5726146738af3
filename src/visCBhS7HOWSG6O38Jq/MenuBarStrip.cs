namespace visCBhS7HOWSG6O38Jq
{
    using System.Windows.Forms;

    /// <summary>
    /// The main window's menu bar.
    /// </summary>
    public class MenuBarStrip : MenuStrip
    {
    }
}
