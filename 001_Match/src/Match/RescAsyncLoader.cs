/*
 * Runs the inherited resource list as a coroutine on the MonoBehaviour passed in, loading one
 * entry per frame so the caller can poll isDone and loadRatio between frames. Break stops that
 * coroutine and then clears the list through the base class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	//-----------------------------------------------------------
	// 비동기 처리 로더
	//-----------------------------------------------------------

	public class RescAsyncLoader : RescLoader
	{
		public			RescAsyncLoader(MonoBehaviour gc)	{ gcLoad = gc; }
		public MonoBehaviour	gcLoad{ get; private set; }
		private Coroutine		coLoad;

		public override bool	Loading()					{ coLoad = gcLoad.StartCoroutine(LoadAsync()); return true; }
		public override void	Break()						{ if (null != coLoad) { gcLoad.StopCoroutine(coLoad); coLoad = null; } base.Break(); }

		/// <summary>
		/// 리소스 비동기 로딩 처리..
		/// </summary>
		private IEnumerator LoadAsync()
		{
			LOG("[LOAD.A] {0} : game resc({1:00}) loadB starting.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);
			this.isDone = false;
			this.loadCount = 0;

			// One frame is yielded before any load and one more after the last, so isDone turns
			// true a frame after the completion log.
			yield return null;
			
			for (int i = 0; i < rescCount; i++)
			{
				IGameResc resc = rescList[i];
				bool rslt = resc.Load();
				loadCount += 1;
				LOG("[LOAD.A] {0} : game resc({1:00}.{2}) load step {3}", Now(), loadCount, resc.type.ToString(),(false == rslt)? "failed!":"ok!");
				yield return null;
			}

			LOG("[LOAD.A] {0} : game resc({1:00}) load complete.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);
			yield return null;
			this.isDone = true;
		}
	}
}
