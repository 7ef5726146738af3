/*
 * Holds an error's owner context and message, and ToString returns the message so the object
 * prints as its text.
 */
namespace Logging {
    using QIHNv27u1faO54AePaC;
    internal partial class ValidationError {
        public OwnerContext Owner;
        public string Message;
        public ValidationError(OwnerContext info, string fileName) {
            Register(this);
            this.Owner = info;
            this.Message = fileName;
        }
        public override string ToString() {
            return this.Message;
        }
    }
}
