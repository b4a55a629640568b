using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Enumeration which describes the type value associated with a tag.
    /// </summary>
    public enum TagType { None = 0x0, NumericalValue = 0x1, StringValue = 0x2, ColorValue = 0x4 }

    /// <summary>
    /// Enumeration which describes the unit of type value associated with a tag.
    /// </summary>
    public enum TagUnits { Pixels, FontUnits, Percentage }

    /// <summary>
    /// Struct containing information about the Tag attributes.
    /// </summary>
    public struct TagAttribute
    {
        /// <summary>
        /// startIndex and length mark the tag's span in the text, and hashCode identifies the tag.
        /// </summary>
        public int startIndex;
        public int length;
        public int hashCode;
    }
}
