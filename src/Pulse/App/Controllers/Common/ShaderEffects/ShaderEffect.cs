/*
 * Sets one float shader property on each material of a renderer that has that property. The
 * renderer on the same object is used when none is assigned. The value is cached, starting at 1,
 * and is written to the materials only when the setter runs.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.ShaderEffects {
    public class ShaderEffect : MonoBehaviour {
        [SerializeField]
        protected Renderer shaderRenderer;
        [SerializeField]
        protected string propertyId;
        float _floatValue = 1;
        public virtual string PropertyId { get { return propertyId; } }

        public virtual float FloatValue
        {
            get { return _floatValue; }
            set
            {
                _floatValue = value;
                foreach (var m in shaderRenderer.materials) {
                    if (!m.HasProperty(PropertyId)) {
                        continue;
                    }
                    m.SetFloat(PropertyId, _floatValue);
                }
            }
        }

        void Awake() {
            if (shaderRenderer == null) {
                shaderRenderer = GetComponent<Renderer>();
            }
        }
    }
}
