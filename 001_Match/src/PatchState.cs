//-- Desc : the steps of the patch job, in the order the HTTP transport runs them (None: not started)
public enum PatchState
{
	None,
	AnalisysPatchList,
	AnalisysCacheList,
	DownloadPatch,
	CachingPatch
}
