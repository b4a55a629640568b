namespace TMPro
{
    /// <summary>
    /// Recipe used to describes an XML tag
    /// </summary>
    public struct XML_TagAttribute
    {
        public int nameHashCode;
        /// <summary>
        /// valueType says how the value span is read: as a number, string or color.
        /// </summary>
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
}
