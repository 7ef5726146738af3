namespace Logging {
    internal partial class ValidationError {
        internal static void Register(ValidationError a) {
        }
    }
}
