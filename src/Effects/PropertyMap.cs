namespace Effects
{
    public class PropertyMap
    {
    }
}
