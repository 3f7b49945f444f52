/*
 * Menu mode button that shows Korean and English names from string IDs and an optional skin image,
 * and runs onAction when clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuModeBtnUI : UIBase
{
	[SerializeField] Text			text_NameKOR;
	[SerializeField] Text			text_NameENG;
	[SerializeField] Image			image_SkinImage;

	public System.Action			onAction			{ get; set; }

	public void ApplyName( int korNameID, int engNameID )
	{
		UIUtil.SetText( text_NameKOR, korNameID );
		UIUtil.SetText( text_NameENG, engNameID );
	}

	public void ApplySkinImage( Sprite skin )
	{
		// A null skin hides the image and leaves its sprite unchanged.
		UIUtil.SetActive(image_SkinImage, null != skin );
		if ( null != skin  ) UIUtil.SetImage( image_SkinImage, skin, false );
	}

	public void OnClickMenu()
	{
		if ( null != onAction )
		{
			onAction();
		}
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound( UIEffectSound.Ok );
	}
}
