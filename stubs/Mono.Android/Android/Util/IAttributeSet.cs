// Stand-in for Android's AttributeSet: the attributes of a layout element, handed to a view's constructor.
namespace Android.Util
{
    public partial interface IAttributeSet
    {
        /// <summary>The attribute's raw value, or null when the element does not have it.</summary>
        string GetAttributeValue(string namespaceURI, string name);
    }
}
