/*
 * A Button that, on top of the normal uGUI transition, recolours extra target objects for each
 * button state using ColorUnit settings, with one target per ColorOptions entry.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	public class UIButton : UnityEngine.UI.Button
	{
		[SerializeField, HideInInspector] List<ColorOptions> mColorOptions;

		[Serializable]
		public class ColorOptions
		{
			[SerializeField, HideInInspector] GameObject mTarget;

			/// <summary>
			/// These three units default to states Custom0 to Custom2, but ColorUnit.Set on a
			/// GameObject never reads the state, so only their colour ID and alpha matter here.
			/// </summary>
			[SerializeField, HideInInspector] ColorUnit mNormal = new ColorUnit( ColorUnit.State.Custom0 );
			[SerializeField, HideInInspector] ColorUnit mPressed = new ColorUnit( ColorUnit.State.Custom1 );
			[SerializeField, HideInInspector] ColorUnit mDisable = new ColorUnit( ColorUnit.State.Custom2 );

			public void SetNormal()
			{
				if( null == mNormal ) {
					return;
				}
				mNormal.Set( mTarget );
			}
			public void SetPressed()
			{
				if( null == mPressed ) {
					return;
				}
				mPressed.Set( mTarget );
			}
			public void SetDisabled()
			{
				if( null == mDisable ) {
					return;
				}
				mDisable.Set( mTarget );
			}

		}

		protected override void DoStateTransition( UnityEngine.UI.Selectable.SelectionState state, bool instant )
		{
			// The base transition runs first. Outside play mode the recolouring is skipped, and
			// states not listed below, such as Selected, change nothing.
			base.DoStateTransition( state, instant );

			if( Application.isPlaying && null != mColorOptions ) {
				foreach( ColorOptions option in mColorOptions ) {
					switch( state ) {
						case Selectable.SelectionState.Normal:      // 押されていない
						case Selectable.SelectionState.Highlighted: // マウスが上にある
							option.SetNormal();
							break;
						case Selectable.SelectionState.Pressed:     // 押されている
							option.SetPressed();
							break;
						case Selectable.SelectionState.Disabled:    // 押されない
							option.SetDisabled();
							break;
						default:
							break;
					}
				}
			}
		}
	}
}
