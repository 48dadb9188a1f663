/*
 * Gives a set of images the inspector's class-boost tint, or resets them to white so the sprites
 * show untinted.
 */
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;

public class ClassBoostImageColorChanger : ImageColorChanger
{
    [SerializeField] private Color classBoostColor = default;

    public void ShowClassBoost()
    {
        UpdateColor(classBoostColor);
    }

    public void Clear()
    {
        UpdateColor(Color.white);
    }
}
