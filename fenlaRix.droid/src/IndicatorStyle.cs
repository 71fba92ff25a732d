/*
 * Enumerates three indicator styles: none, a triangle, or an underline.
 */
namespace fenlaRix.droid
{
    public enum IndicatorStyle
    {
        None, Triangle, Underline
    }
}
