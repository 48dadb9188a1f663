/*
 * Entry sets each graphic's color from the matching Colors entry; exit leaves the colors
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.PresentationStates.States.UI
{
	public class GraphicColorPresentationState : BasePresentationState
	{
		public Graphic[] Graphics;
		public Color[] Colors;

		public override void EnterState(BasePresentationState prevState = null) 
		{	
			base.EnterState(prevState);
			
			for (int i=0; i < Graphics.Length; ++i) 
			{
				Graphics[i].color = Colors[i];
			}
		}
	}
}
