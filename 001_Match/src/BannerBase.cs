//-- Desc : one main menu banner: the image resource it shows
public class BannerBase
{
	public string	rescName;		//!< banner sprite name (Texture/Banner)
}
