// Stand-in for TextMesh Pro's text in the world (TextMeshPro) and its font asset; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Component
    {
        public string text;
        public Color32 color = new Color32(255, 255, 255, 255);
        public int sortingOrder;
    }

    public class TMP_FontAsset : Object
    {
    }
}
