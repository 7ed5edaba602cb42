namespace ConfigTables
{
    /// <summary>
    /// Turns the objects passed to a logger (messages, property values) into text.
    /// </summary>
    public class RenderContext
    {
        /// <summary>
        /// A string is returned as it is, null as an empty string, any other object as its
        /// ToString().
        /// </summary>
        public string FindAndRender(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            string str = obj as string;
            return str != null ? str : obj.ToString();
        }
    }
}
