namespace w
{
    /// <summary>
    /// Reads options of the form "-name value" or "/name value".
    /// </summary>
    public class CommandLineParser
    {
        private readonly string[] args;

        public CommandLineParser(string[] args)
        {
            this.args = args;
        }

        /// <summary>
        /// The word after the option; null when the option is absent or has no word after it.
        /// </summary>
        public string GetValue(string name)
        {
            for (int i = 0; i + 1 < this.args.Length; i++)
            {
                if (this.args[i] == "-" + name || this.args[i] == "/" + name)
                {
                    return this.args[i + 1];
                }
            }
            return null;
        }
    }
}
