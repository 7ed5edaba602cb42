namespace ConfigTables
{
    public class Level
    {
    }
}
