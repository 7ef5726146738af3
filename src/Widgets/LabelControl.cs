/*
 * A form control that adds only a public, writable caption string.
 */
namespace Widgets {
    using mSf67lu6q9j9hwHkH58;
    public class LabelControl : FormControlBase {
        public string Caption;
    }
}
