/*
 * Plays the first two logo video clips in order through a render texture shown on a RawImage, then
 * calls onNextScene. Init sets up the camera and starts playback; Clear restores the camera and
 * frees the texture.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

////////////////////////////////////////////////////////////////////////
/// LogoSceneUI.cs
public class LogoSceneUI : UIManager
{
	[Header( "-Video"  ), SerializeField] public VideoPlayer	videoPlayer;
	[SerializeField] public VideoClip[]		clips;
	[Header( "-Image" ), SerializeField] RawImage				imageLogo;

	RenderTexture				renderTexture;

	List<VideoClip>				listClip;
	int							playIndex;

	public System.Action	onNextScene;

	public override void Init()
	{
		NewBases( 2 );

		base.Init();

		uiCamera.clearFlags						= CameraClearFlags.Color;
		uiCamera.backgroundColor 				= Color.black;

		SetActiveAll(false, null);

		Initialize();
	}

	public override void Clear()
	{
		uiCamera.clearFlags						= CameraClearFlags.Depth;
		listClip.Clear();

		if( null != renderTexture )
		{
			// Unhooks the texture from the player and the image before releasing and destroying
			// it.
			videoPlayer.targetTexture		= null;
			imageLogo.texture				= null;
			renderTexture.Release();
			Destroy( renderTexture );
			renderTexture					= null;
		}

		base.Clear();
	}

	bool Initialize()
	{
		playIndex						= 0;
		listClip						= new List<VideoClip>();
		// clips must hold at least two entries.
		listClip.Add(clips[0]);
		listClip.Add(clips[1]);

		float volume					    = 1.0f;
		videoPlayer.SetDirectAudioVolume( 0, volume );
		videoPlayer.loopPointReached	+= EndReached;

		// 영상 RatioTest 코드
		renderTexture					= new RenderTexture( 1280, 720, 100 );
		imageLogo.texture				= renderTexture;
		videoPlayer.targetTexture		= renderTexture;
		// Called directly once to start clip 0; after that, loopPointReached calls it when each
		// clip ends.
		EndReached(videoPlayer);

		return	true;
	}

	void EndReached( VideoPlayer vp )
	{
		// Example: index 0 plays clip 0, its end plays clip 1, and the next end finds 2 == Count
		// and fires onNextScene.
		if(playIndex < listClip.Count)
		{
			vp.clip = listClip[playIndex];
			vp.Play();
			playIndex++;
		}
		else
		{
			if( null != onNextScene )
			{
				onNextScene();
			}
		}
	}
}
