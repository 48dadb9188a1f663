/*
 * A type with no fields or behavior; constructing it does nothing.
 */
using UnityEngine;

using LCD.Internal.Web;

namespace LCD.Internal.Interface
{
	public class LCDUnityEventHandleriOS
	{
		public LCDUnityEventHandleriOS(){
		}
	}
}
