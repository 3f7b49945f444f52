/*
 * Base for the patch steps: holds the downloader and the finish callback, with empty Enter,
 * Execute and Exit that subclasses override.
 */
using System;

public class AssetBundlePatchState : IState
{
    public AssetDownloader downloader;
    public Action onFinish;

    public AssetBundlePatchState()
    {

    }

    public virtual void Enter()
    {
       
    }

    public virtual void Execute()
    {
      
    }

    public virtual void Exit()
    {

    }
}
