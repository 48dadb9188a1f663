/*
 * Plain holder of public references to the name, power, banner icon and member count widgets that
 * other code fills for one guild.
 */
using BridaFen.Pulse.App.Controllers.Common;


using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildView : MonoBehaviour
	{
		public UI.Text guildNameText;
		public UI.Text guildPowerText;
		public SpriteProxy bannerIconProxy;
		public UI.Text memberCountText;
		public ExtendedTextController memberLimitText;
	}
}
