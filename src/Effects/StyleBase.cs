using ConfigTables;

namespace Effects
{
    /// <summary>
    /// A style that a StyleMap keeps for one level.
    /// </summary>
    public abstract class StyleBase
    {
        Level level;

        public Level GetLevel() { return level; }

        public void SetLevel(Level value) { level = value; }

        /// <summary>
        /// Prepares the style for use; StyleMap.Reset calls it for each style.
        /// </summary>
        public virtual void BuildSequence()
        {
        }
    }
}
