/*
 * Binds three toggle buttons to the kick, rank-change and request-processing flags of one
 * IPermission. Initialize stores the permission and copies its flags onto the toggles; from then
 * on each toggle writes straight into that same object.
 */
using UnityEngine;
using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildPermissionEditController:MonoBehaviour
    {
        [SerializeField] ToggleButton kickToggleButton;
        [SerializeField] ToggleButton promoteToggleButton;
        [SerializeField] ToggleButton acceptMembersToggleButton;

        IPermission permission;

        /// <summary>
        /// Handlers are attached in Awake but read the permission field, so Initialize must supply
        /// it before any toggle fires.
        /// </summary>
        void Awake()
        {
            kickToggleButton.OnToggle += SetKickPermission;
            promoteToggleButton.OnToggle += SetPromotePermission;
            acceptMembersToggleButton.OnToggle += SetAcceptMembersPermission;
        }

        void SetKickPermission(bool on)
        {
            permission.CanKick = on;
        }

        void SetPromotePermission(bool on)
        {
            permission.CanChangeRank = on;
        }

        void SetAcceptMembersPermission(bool on)
        {
            permission.CanProcessRequest = on;
        }

        public void Initialize(IPermission permission)
        {
            this.permission = permission;

            kickToggleButton.On = permission.CanKick;
            promoteToggleButton.On = permission.CanChangeRank;
            acceptMembersToggleButton.On = permission.CanProcessRequest;
        }
    }
}
