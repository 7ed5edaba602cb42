namespace Effects
{
    /// <summary>
    /// Named values attached to a log event or a repository. A missing key reads as null.
    /// </summary>
    public class PropertyMap : System.Collections.Hashtable
    {
        public void Set(string key, object value)
        {
            this[key] = value;
        }
    }
}
