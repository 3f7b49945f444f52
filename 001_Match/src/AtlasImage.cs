using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

//-- Desc : an Image whose sprite is picked by name from a sprite atlas
[RequireComponent(typeof(Image))]
public class AtlasImage : MonoBehaviour
{
	public SpriteAtlas spriteAtlas;

	Image mImage;
	public Image image
	{
		get
		{
			if (null == mImage)
				mImage = GetComponent<Image>();
			return mImage;
		}
	}

	public void SetSprite(string spriteName)
	{
		if (null == image)
			return;

		image.sprite = (null != spriteAtlas && !string.IsNullOrEmpty(spriteName)) ? spriteAtlas.GetSprite(spriteName) : null;
	}
}
