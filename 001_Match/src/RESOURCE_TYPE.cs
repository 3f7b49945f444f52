//-- Desc : top folder of a resource, by its own name (AssetBundleLoader.LoadAssetRes)
public enum RESOURCE_TYPE
{
	TBL,
	Sound,
	UI,
	Texture,
	PlayerPhoto,
}
