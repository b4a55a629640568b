using System;
using UnityEngine;

namespace TMPro
{
    // Enumerator describing the different vertex sorting order.
    public enum VertexSortingOrder { Normal = 0, Reverse = 1, Depth = 2 }


    // Used to store the information for each page of the text content.
    public struct TMP_PageInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        /// <summary>
        /// Vertical metrics of the page: the ascender above the baseline and the descender below
        /// it.
        /// </summary>
        public float ascender;
        public float baseLine;
        public float descender;
    }


    // Used to store the index of sprite and the character index where they are located in the text string.
    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    // Font Weight to Font Asset lookup
    [Serializable]
    public struct TMP_FontWeights
    {
        /// <summary>
        /// Each weight entry pairs a regular and an italic font asset.
        /// </summary>
        public TMP_FontAsset regularTypeface;
        public TMP_FontAsset italicTypeface;
    }

    /// <summary>
    /// Tells whether a text element is a character or a sprite.
    /// </summary>
    public enum TMP_TextElementType { Character, Sprite }
}
