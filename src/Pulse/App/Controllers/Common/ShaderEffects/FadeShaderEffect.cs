/*
 * Exposes a fade intensity that writes its shader float, using "_Intensity" as the property when
 * none is set in the inspector.
 */
using System;

namespace BridaFen.Pulse.App.Controllers.Common.ShaderEffects {
    public class FadeShaderEffect : ShaderEffect {
        public override string PropertyId { get { return !String.IsNullOrEmpty(propertyId) ? propertyId : "_Intensity"; } }
        public float FadeIntensity { get { return FloatValue; } set { FloatValue = value; } }
    }
}
