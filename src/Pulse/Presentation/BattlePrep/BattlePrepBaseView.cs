/*
 * Base for battle-prep panels: Enable shows or hides the assigned container object and does
 * nothing when none is assigned.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepBaseView : MonoBehaviour
    {
        #region Inspector

        [SerializeField] protected GameObject container;

        #endregion

        #region Methods

        public virtual void Enable(bool enabled)
        {
            if (container != null)
            {
                container.SetActive(enabled);
            }
        }

        #endregion
    }
}
