/*
 * Pairs a lock-in input with an optional user name, and displays that name, or the input's own
 * name when the name is null, empty or whitespace.
 */
namespace AnalysisStudio
{
    public class LockinInputDefinition
    {

        public LockinInputDefinition(string username, LOCKIN_INPUT input)
        {
            this.username = username;
            this.input = input;
        }

        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(username) ? input.ToString() : username;
        }

        public string UserName => username;

        public LOCKIN_INPUT Input => input;

        private string username;
        private LOCKIN_INPUT input;
    }
}
