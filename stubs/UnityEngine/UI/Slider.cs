// Stand-in for the Unity engine: UnityEngine.UI.Slider, a value kept between its minimum and maximum.
namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[SerializeField]
		private float m_MinValue;

		[SerializeField]
		private float m_MaxValue = 1f;

		[SerializeField]
		private float m_Value;

		public float minValue
		{
			get { return m_MinValue; }
			set
			{
				m_MinValue = value;
				this.value = m_Value;
			}
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set
			{
				m_MaxValue = value;
				this.value = m_Value;
			}
		}

		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
		}
	}
}
