using System.Collections.Generic;
using System.Linq;
using BridaFen.MVP.Common;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.MVP.Scenes
{
	/// <summary>
	/// The scene history, oldest first; the last entry is the current scene.
	/// </summary>
	public class SceneSystemModel : MonoEventModel<SceneSystemModel>
	{
		private LinkedStack<RequestPair> _scenes = new LinkedStack<RequestPair>();

		public override bool IsEmpty
		{
			get
			{
				return _scenes.Count <= 0;
			}
		}

		public int Count
		{
			get
			{
				return _scenes.Count;
			}
		}

		public List<RequestPair> GetAsList()
		{
			return _scenes.GetList();
		}

		public bool ContainsScene(string sceneName)
		{
			return _scenes.GetList().Any(pair => pair.Request != null && pair.Request.SceneName == sceneName);
		}

		/// <summary>
		/// Returns an empty string, not null, when the history is empty.
		/// </summary>
		public string CurrentScene
		{
			get
			{
				RequestPair pair = _scenes.Peek();

				if (pair == null || pair.Request == null)
					return string.Empty;

				return pair.Request.SceneName;
			}
		}

		public RequestPair Peek()
		{
			return _scenes.Peek();
		}

		public void Push(RequestPair pair)
		{
			_scenes.Push(pair);
			RaiseEvent(this);
		}

		public RequestPair Pop()
		{
			RequestPair pair = _scenes.Pop();
			RaiseEvent(this);

			return pair;
		}

		public void Clear()
		{
			_scenes.Clear();
			RaiseEvent(this);
		}
	}
}
