/*
 * Marks an anchor point with a sorting order and a cached transform, and switches a set of
 * FloatingObject components and game objects on or off together.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Utils {
    public class UnitAnchorController : MonoBehaviour {
        public FloatingObject[] referencedComponents;
        public GameObject[] referencedGameObjects;
        
        [SerializeField]
        private int orderInLayer;
        
        public int OrderInLayer {
            get {
                return orderInLayer;
            }
        }
        
        private Transform _myTransform;
        public Transform AnchorTransform { get { return _myTransform; } }

        /// <summary>
        /// AnchorTransform is null until Awake has run.
        /// </summary>
        private void Awake() { _myTransform = transform; }
    
        /// <summary>
        /// Toggling enabled on a FloatingObject fires its OnEnable or OnDisable, so disabling also
        /// stops the float and returns the object to its centre. Null entries in either array are
        /// skipped.
        /// </summary>
        public void SetAnchorState(bool state){
            for(int i=0; i<referencedComponents.Length;i++){
                if(referencedComponents[i] != null){
                    referencedComponents[i].enabled = state;
                }
            }
            for(int i=0; i<referencedGameObjects.Length;i++){
	            if(referencedGameObjects[i] != null){
	                referencedGameObjects[i].SetActive(state);
	            }
            }
        }
    }
}
