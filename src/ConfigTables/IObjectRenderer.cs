/*
 * Contract that writes an object to a TextWriter, given a RenderContext.
 */
using System.IO;

namespace ConfigTables {
    public interface IObjectRenderer {
        void Render(RenderContext container, object obj, TextWriter output);
    }
}
