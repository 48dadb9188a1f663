using UnityEngine;

using LCD.Internal.Web;
using LCD.Internal.Core;

namespace LCD.Internal.Interface
{
	public class LCDUnityEventHandleriOS
	{
		public LCDUnityEventHandleriOS(){
		}
	}
}
