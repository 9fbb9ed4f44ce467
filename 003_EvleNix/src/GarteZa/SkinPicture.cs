namespace GarteZa
{
    /// <summary>
    /// The first skinned picture button: the same control as SkinPicture2, under its older name.
    /// </summary>
    public class SkinPicture : SkinPicture2
    {
    }
}
