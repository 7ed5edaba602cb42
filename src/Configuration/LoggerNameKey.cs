namespace Configuration
{
    /// <summary>
    /// The key of a logger name in the hierarchy's table: equal names (compared exactly) are equal
    /// keys.
    /// </summary>
    internal sealed class LoggerNameKey
    {
        readonly string name;

        public LoggerNameKey(string name)
        {
            this.name = name;
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            LoggerNameKey other = obj as LoggerNameKey;
            return other != null && string.Equals(name, other.name, System.StringComparison.Ordinal);
        }
    }
}
