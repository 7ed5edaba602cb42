namespace ConfigTables
{
    public class ThresholdLevel
    {
    }
}
