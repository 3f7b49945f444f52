namespace Manage.Patch
{
	//-- Desc : when a bundle of the patch list is downloaded
	public enum PatchPhase
	{
		Essential,
		Base,
		Optional,
		Max
	}
}
