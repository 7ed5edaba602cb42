using System.Collections.Generic;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Styles by level. Added styles take effect at the next Reset, which builds them; Lookup
    /// then gives the style of the highest level at or below the one asked for.
    /// </summary>
    public class StyleMap
    {
        readonly Dictionary<int, StyleBase> added = new Dictionary<int, StyleBase>();
        StyleBase[] active = new StyleBase[0];

        /// <summary>
        /// A style for a level that already has one replaces it.
        /// </summary>
        public void Add(StyleBase style)
        {
            added[style.GetLevel().GetValue()] = style;
        }

        public StyleBase Lookup(Level level)
        {
            // Highest level first, so the first one not above the asked level is the nearest.
            foreach (StyleBase style in active)
            {
                if (!(style.GetLevel() > level))
                {
                    return style;
                }
            }
            return null;
        }

        public void Reset()
        {
            List<StyleBase> styles = new List<StyleBase>(added.Values);
            styles.Sort((a, b) => b.GetLevel().GetValue().CompareTo(a.GetLevel().GetValue()));
            foreach (StyleBase style in styles)
            {
                style.BuildSequence();
            }
            active = styles.ToArray();
        }
    }
}
