/*
 * Contract for a tweened value: TweenValue takes progress as a float percentage, alongside
 * duration, time-scale setting and a target check.
 */
using UnityEngine;
using UnityEngine.Events;


namespace TMPro
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }
        float duration { get; }

        bool ValidTarget();
    }
}
