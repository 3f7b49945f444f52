/*
 * Shows a sprite on one Image, given either directly or by name from a SpriteAtlas, with optional
 * native sizing.
 */
namespace Unit
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.U2D;

	public class UnitIconUI : UIBase
	{
		[SerializeField]
		private UnityEngine.UI.Image imgIcon;

		public void Apply(Sprite sprite, bool isNativeSize = false)
		{
			UIUtil.SetImage(imgIcon, sprite, isNativeSize);
		}

		/// <summary>
		/// The atlas path returns early when no Image is assigned, before any atlas lookup.
		/// </summary>
		public void Apply(SpriteAtlas spriteAtlas, string spriteName, bool isNativeSize = false)
		{
			if (null == imgIcon)
			{
				return;
			}

			UIUtil.SetImageWithAtlas(imgIcon, spriteAtlas, spriteName);

			if (true == isNativeSize)
			{	// SpriteAtlas 사용시 setNativeSize가 수동으로 필요합니다.
				imgIcon.SetNativeSize();
			}
		}
	}
}
