/*
 * An Image that keeps a list of ColorUnit settings and applies those tagged Normal when it wakes
 * in play mode. SetColorOption later applies every unit matching a requested state.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	// NGUI形式に見せかける為のコンポーネント（継承はImage)
	public class UISprite : UnityEngine.UI.Image
	{
		[SerializeField, HideInInspector] List<ColorUnit> mColors;

		public void Awake()
		{
			base.Awake();
			if( Application.isPlaying ) {
				SetColorOption( ColorUnit.State.Normal );
			}
		}

		public void SetColorOption( ColorUnit.State state )
		{
			if( null == mColors ) {
				return;
			}

			foreach( ColorUnit unit in mColors ) {
				if( state == unit.state ) {
					unit.Set( this );
				}
			}
		}
	}
}
