using UnityEngine;
using UnityEngine.UI;


namespace TMPro
{
    /// <summary>
    /// DontRender is no bits set, and Render sets all eight low bits.
    /// </summary>
    public enum TextRenderFlags { DontRender = 0x0, Render = 0xFF }
    /// <summary>
    /// Explicit values keep stored integers stable if members are reordered.
    /// </summary>
    public enum MaskingTypes { MaskOff = 0, MaskHard = 1, MaskSoft = 2 }
    public enum MaskingOffsetMode { Percentage, Pixel }


    /// <summary>
    /// Interface used to keep components of the same type together.
    /// </summary>
    public interface ITextElement
    {
        Material sharedMaterial { get; }
        void Rebuild(CanvasUpdate update);
        int GetInstanceID();
    }
}
