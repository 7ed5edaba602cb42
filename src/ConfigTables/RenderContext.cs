namespace ConfigTables
{
    public class RenderContext
    {
    }
}
