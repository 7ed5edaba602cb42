using System;
using System.Collections.Generic;

namespace ConfigTables
{
    /// <summary>
    /// The repository's map of level names to levels. Names are matched without regard to case,
    /// and a later Add under the same name replaces the earlier level.
    /// </summary>
    public class ThresholdLevel
    {
        readonly Dictionary<string, Level> levels = new Dictionary<string, Level>(StringComparer.OrdinalIgnoreCase);

        public void Add(string name, int value, string displayName)
        {
            // Without a display name the level shows its name.
            Add(new Level(value, name, string.IsNullOrEmpty(displayName) ? name : displayName));
        }

        public void Add(Level level)
        {
            lock (levels)
            {
                levels[level.GetName()] = level;
            }
        }

        /// <summary>
        /// Returns null for a name that is not in the map.
        /// </summary>
        public Level Lookup(string name)
        {
            lock (levels)
            {
                Level level;
                return levels.TryGetValue(name, out level) ? level : null;
            }
        }

        /// <summary>
        /// Returns the map's level with the name of defaultLevel; defaultLevel itself is added and
        /// returned when the map has none under that name.
        /// </summary>
        public Level LookupWithDefault(Level defaultLevel)
        {
            lock (levels)
            {
                Level level;
                if (!levels.TryGetValue(defaultLevel.GetName(), out level))
                {
                    level = defaultLevel;
                    levels[level.GetName()] = level;
                }
                return level;
            }
        }

        public void Clear()
        {
            lock (levels)
            {
                levels.Clear();
            }
        }
    }
}
