using UnityEngine;
using Manage.Patch;

//-- Desc : one bundle of the patch list
public class AssetBundlePatchData
{
	public string name;
	public string fileName;
	public string url;
	public Hash128 hash;
	public uint crc;
	public long bytes;
	public PatchPhase downLoadPhase;
}
