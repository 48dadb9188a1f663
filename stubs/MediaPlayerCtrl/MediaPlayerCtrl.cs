// Stand-in for the Easy Movie Texture player: these machines play no movies, so a load answers with an error through OnVideoError.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE
	{
		NOT_READY,
		READY,
		STOPPED,
		ERROR
	}

	public enum MEDIAPLAYER_ERROR
	{
		MEDIA_ERROR_UNSUPPORTED
	}

	public delegate void VideoEnd();

	public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

	public string m_strFileName;
	public bool m_bInit;
	public VideoEnd OnEnd;
	public VideoError OnVideoError;

	MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;

	void Start()
	{
		m_bInit = true;
	}

	public MEDIAPLAYER_STATE GetCurrentState()
	{
		return state;
	}

	/// <summary>
	/// This sets ERROR and reports MEDIA_ERROR_UNSUPPORTED at once, where the player would load the
	/// file. Play plays nothing, so OnEnd never fires.
	/// </summary>
	public void Load(string fileName)
	{
		m_strFileName = fileName;
		Debug.Log("MediaPlayerCtrl " + fileName + ": movies are not available here");
		state = MEDIAPLAYER_STATE.ERROR;
		if (OnVideoError != null)
		{
			OnVideoError(MEDIAPLAYER_ERROR.MEDIA_ERROR_UNSUPPORTED, MEDIAPLAYER_ERROR.MEDIA_ERROR_UNSUPPORTED);
		}
	}

	public void Play()
	{
		Debug.Log("MediaPlayerCtrl play " + m_strFileName + ": not available");
	}

	public void Stop()
	{
		state = MEDIAPLAYER_STATE.STOPPED;
	}
}
