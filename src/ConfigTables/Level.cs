/*
 * Severity levels as integer values with names; the seven built-ins run from All at int.MinValue
 * up to Off at int.MaxValue, so Off ranks above every other level and All below them all.
 */
namespace ConfigTables
{
    /// <summary>
    /// A named severity. Levels compare by their numeric value only, so two Level objects with the
    /// same value rank the same whatever their names.
    /// </summary>
    public class Level
    {
        public static readonly Level Off = new Level(int.MaxValue, "OFF");
        public static readonly Level Fatal = new Level(50000, "FATAL");
        public static readonly Level Error = new Level(40000, "ERROR");
        public static readonly Level Warn = new Level(30000, "WARN");
        public static readonly Level Info = new Level(20000, "INFO");
        public static readonly Level Debug = new Level(10000, "DEBUG");
        public static readonly Level All = new Level(int.MinValue, "ALL");

        readonly int value;
        readonly string name;
        readonly string displayName;

        /// <summary>
        /// The display name defaults to the name itself, so new Level(25000, "NOTICE") shows as
        /// NOTICE.
        /// </summary>
        public Level(int level, string levelName) : this(level, levelName, levelName)
        {
        }

        public Level(int level, string levelName, string levelDisplayName)
        {
            value = level;
            name = levelName;
            displayName = levelDisplayName;
        }

        public string GetName() { return name; }

        public string GetDisplayName() { return displayName; }

        public int GetValue() { return value; }

        /// <summary>
        /// Each comparison reads the value field of both sides directly, so a null operand throws
        /// NullReferenceException; only &lt; and &gt; are defined, so == between two levels stays
        /// reference equality.
        /// </summary>
        public static bool operator <(Level l, Level r)
        {
            return l.value < r.value;
        }

        public static bool operator >(Level l, Level r)
        {
            return l.value > r.value;
        }
    }
}
