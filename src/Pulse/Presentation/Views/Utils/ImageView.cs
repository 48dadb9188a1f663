using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    /// <summary>
    /// ImageView is a component that possesses a Image Component.
    /// It helps to access the image object through the object hierarchy.
    /// </summary>
    public class ImageView : MonoBehaviour
    {
        /// <summary>
        /// The Image is assigned in the inspector and exposed read-only.
        /// </summary>
        [SerializeField] private Image image = default(Image);

        public Image Image
        {
            get { return image; }
        }
    }
}
