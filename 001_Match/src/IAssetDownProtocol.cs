using System;
using System.Collections;

//-- Desc : a transport of the patch job (HTTP, FTP): runs a patch step and reports through its callbacks
public interface IAssetDownProtocol
{
	Action onFinish { get; set; }														//!< the step ran to its end
	Action<ulong, ulong> onDownLoading { get; set; }									//!< bytes downloaded, bytes to download
	Action<Action, string> onDownLoadAgreementPopup { get; set; }						//!< ask to agree to the size; onOK starts the download
	Action<float> onCachedAssetLoading { get; set; }									//!< 0..1 of the cached bundles loaded

	void Execute(PatchState state);
	IEnumerator DownloadAsset();
	void Next();
}
