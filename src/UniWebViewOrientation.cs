/*
 * Lists the two view orientations, portrait and landscape, as a serializable enum.
 */
using System;
[Serializable]
public enum UniWebViewOrientation {
    Portrait, LandScape
}
