// Stand-in for the Unity engine: UnityEngine.EventSystems.EventSystem, the current selection and drag settings.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		private GameObject m_CurrentSelected;

		public static EventSystem current { get; private set; }

		public int pixelDragThreshold { get; set; } = 10;

		public GameObject currentSelectedGameObject
		{
			get { return m_CurrentSelected; }
		}

		public void SetSelectedGameObject(GameObject selected)
		{
			m_CurrentSelected = selected;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (current == null)
			{
				current = this;
			}
		}

		protected override void OnDisable()
		{
			if (current == this)
			{
				current = null;
			}
			base.OnDisable();
		}
	}
}
