/*
 * Patch progress display. PatchStateUI exposes properties that set a phase text, a
 * downloaded-bytes text and two PatchProgressUI bars. Each bar groups a root object, a slider and
 * a state text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PatchProgressUI
{
	[SerializeField] GameObject			root;
	[SerializeField] Slider				slider;
	[SerializeField] Text				text_State;

	public float value
	{
		get
		{
			return slider.value;
		}
		set
		{
			// Writes are dropped when no slider is assigned.
			if ( null != slider ) slider.value = value;
		}
	}

	public string text
	{
		set
		{
			UIUtil.SetText( text_State, value );
		}
	}

	public void SetActive( bool active )
	{
		UIUtil.SetActive( root, active );
	}
}

public class PatchStateUI : MonoBehaviour 
{
	[SerializeField]	Text				text_DownLoadPhase;
	[SerializeField]	Text				text_DownloadedBytes;

	[SerializeField] PatchProgressUI		progress_Top;
	[SerializeField] PatchProgressUI		progress_Bottom;

	public string	downLoadPhase
	{
		set
		{
			UIUtil.SetText( text_DownLoadPhase, value );
		}
	}

	public string	downloadedBytes
	{
		set
		{
			UIUtil.SetText( text_DownloadedBytes, value );
		}
	}
	
	public bool	downloadedBytesActive
	{
		set
		{
			// Shows or hides the downloaded-bytes text separately from its content.
			UIUtil.SetActive( text_DownloadedBytes, value );
		}
	}			

	public bool	topActive
	{
		set
		{
			// Toggles only the bar's root object through UIUtil.SetActive.
			progress_Top.SetActive(value);
		}
	}

	public float topValue
	{
		get
		{
			return progress_Top.value;
		}
		set
		{
			progress_Top.value = value;
		}
	}

	public string topText
	{
		set
		{
			progress_Top.text = value;
		}
	}

	public bool	bottomActive
	{
		set
		{
			progress_Bottom.SetActive(value);
		}
	}

	public float bottomValue
	{
		get
		{
			return progress_Bottom.value;
		}
		set
		{
			progress_Bottom.value = value;
		}
	}

	public string bottomText
	{
		set
		{
			progress_Bottom.text = value;
		}
	}
}
