/*
 * Shows a frames-per-second reading that is averaged over fixed intervals and coloured by its
 * distance from a critical limit. Every frame, Update adds an instantaneous rate to a running sum.
 * When the interval runs out, the mean goes to the text field, SetColor colours it, and the sums
 * reset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.FPSCounter
{
	public class FPSController : MonoBehaviour 
	{
		[SerializeField]
		private float _updateInterval = 0.5f;
		[SerializeField]
		private float _criticalFpsLimit = 30f;

	    [SerializeField]
	    private Text _textField;

		[SerializeField]
		private GameObject _displayRoot;

	    private float _accum;
		private float _frames;
		private float _timeleft;

		[SerializeField] private Color _normalColor = Color.green;
		[SerializeField] private Color _inbetweenColor = Color.yellow;
		[SerializeField] private Color _criticalColor = Color.red;
		private Color _currentColor;

		public bool DisplayFps
		{
			get 
			{
				if(_displayRoot != null)
				{
					return _displayRoot.activeSelf;	
				}
				else
				{
				 	return this.gameObject.activeSelf;	
				}
			}
			set
			{
				// Without a display root this deactivates the whole object, which also stops
				// Update.
				if(_displayRoot != null)
				{ _displayRoot.SetActive(value); }
				else
				{ this.gameObject.SetActive(value); }       
			}
		}

		public void ToggleDisplay()
		{ this.DisplayFps = !this.DisplayFps; }

	    // Use this for initialization
	    void Start () 
	    {
	        _timeleft = _updateInterval;
	    }
	
	    // Update is called once per frame
	    void Update () 
	    {
	        _timeleft -= Time.deltaTime;
	        // Dividing timeScale by the scaled deltaTime gives the real-time rate, e.g. 0.02 s
	        // frames add 50.
	        _accum += Time.timeScale/Time.deltaTime;
	        _frames++;

	        if( _timeleft <= 0.0 )
	        {
	            float fps = _accum/_frames;
				_timeleft = _updateInterval;
				_accum = 0.0f;
				_frames = 0;

				if(this.DisplayFps)
				{
					_textField.text = "FPS: " + fps.ToString("f2");
					this.SetColor(fps);
				}
		    }
	    }

		/// <summary>
		/// At or above the limit the colour blends toward normal and reaches it at twice the limit.
		/// Below the limit it blends up from critical, e.g. a limit of 30 and 15 fps give the
		/// midpoint of critical and in-between.
		/// </summary>
		void SetColor(float fps)
		{
			if(fps >= _criticalFpsLimit)
			{
				float lerp = ((fps - _criticalFpsLimit)/_criticalFpsLimit);
				_currentColor = Color.Lerp(_inbetweenColor, _normalColor, lerp);
			}

			if(fps < _criticalFpsLimit)
			{
				float lerp = (fps/_criticalFpsLimit);
				_currentColor = Color.Lerp(_criticalColor, _inbetweenColor, lerp);
			}

			_textField.color = _currentColor;
		}
	}
}
