/*
 * A RawImage with per-state ColorUnit settings. In play mode Start applies the Normal units, and
 * SetColorOption applies every unit whose state matches, in list order.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	public class UITexture : RawImage
	{
		[SerializeField, HideInInspector] List<ColorUnit> mColors;

		// Use this for initialization
		public void Start()
		{
			base.Start();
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
