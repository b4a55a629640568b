/*
 * Enumerations for caret side, texture mapping mode, distance-transform progress events, and how
 * text that overflows its bounds is handled.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Runtime.CompilerServices;


namespace TMPro
{
    public enum CaretPosition { None, Left, Right }
    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect}
    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }
    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page }
}
