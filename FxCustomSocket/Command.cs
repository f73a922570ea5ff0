namespace FxCustomSocket
{
    /// <summary>
    /// One command of the protocol: a six-digit code from AsyncSocketCommand and its text.
    /// </summary>
    public class Command
    {
        public int Code { get; set; }

        public string Content { get; set; } = string.Empty;
    }
}
