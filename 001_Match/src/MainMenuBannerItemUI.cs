/*
 * Scroll item that shows one banner. Apply looks the index up in BannerManager and loads the
 * banner sprite from the Banner texture resources. It hides the item when either the banner or its
 * sprite is missing.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;

public class MainMenuBannerItemUI : UnitLoopScrollItem
{
	[SerializeField] Image							image_Banner;

	public int	bannerIndex							{ get; private set; }
	public BannerManager	bannerMgr				{ 
															get{
																	return Singleton<BannerManager>.Inst;
																}
														}

	
	public override void Apply( int index )
	{
		base.Apply(index);

		bannerIndex	= index; 

		BannerBase	banner	= bannerMgr.Get(bannerIndex);
		if ( null == banner ) 
		{
			SetActive(false);
			return;
		}
		
		Sprite	sprite	= GetSpriteBanner(banner.rescName);
		if ( null == sprite )
		{
			SetActive(false);
			return;
		}

		if ( null != image_Banner )
		{
			UIUtil.SetImage( image_Banner, sprite, true ) ;
		}
		
	}

	Sprite GetSpriteBanner( string rescName )
	{
		// A null or empty resource name gives no sprite, so the item is hidden.
		if ( string.IsNullOrEmpty(rescName) ) return null;

		return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>( RESOURCE_TYPE.Texture, "Banner", rescName );
	}
}
