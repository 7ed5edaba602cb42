namespace Configuration
{
    /// <summary>
    /// A key and value for the repository's properties.
    /// </summary>
    public class LoggingEventRecord
    {
        readonly string key;
        readonly object value;

        public LoggingEventRecord(string key, object value)
        {
            this.key = key;
            this.value = value;
        }

        public string GetKey() { return key; }

        public object GetValue() { return value; }
    }
}
