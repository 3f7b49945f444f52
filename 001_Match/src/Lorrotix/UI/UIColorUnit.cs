/*
 * Stores one colour choice, a registered colour ID plus a 0–255 alpha tagged with a State, and
 * writes it into the color of an Image, Text or RawImage. The UI components keep lists of these
 * and apply the ones whose state matches. ColorUnitUtility adds extension methods that find such a
 * component on a GameObject, or on it and every descendant, and ask it to apply a state.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	[Serializable]
	public class ColorUnit
	{
		public enum State
		{
			Normal,
			Custom0,
			Custom1,
			Custom2,
			Custom3,
			Custom4,
			Custom5,
			Custom6,
			Custom7,
			Custom8,
			Custom9,
			GREEN,
			WHITE,
		}
		[SerializeField, HideInInspector] State mState;    // 選択状態
		[SerializeField, HideInInspector] int mID;         // IDテーブルの参照
		[SerializeField, HideInInspector] int mAlpha = 255;     // 透明度

		public ColorUnit()
		{
			mState = State.Normal;
			mID = 0;
			mAlpha = 255;
		}
		public ColorUnit( State state )
		{
			mState = state;
			mID = 0;
			mAlpha = 255;
		}

		public State state { get { return mState; } }
		public int colorID { get { return mID; } }
		public int alpha { get { return mAlpha;} }

		/// <summary>
		/// Unlike EffectUnit, an empty ColorRegister leaves the graphic's current colour untouched
		/// instead of substituting magenta. Otherwise alpha becomes mAlpha/255, so 255 gives 1.0.
		/// </summary>
		UnityEngine.Color Get( UnityEngine.Color orgColor )
		{
			Color result = orgColor;
			if( 0 < ColorRegister.colorSize ) {
				result = ColorRegister.GetColor( mID );
				result.a = 1.0f * mAlpha / 255;
			}
			return result;
		}

		/// <summary>
		/// Checks Image, then Text, then RawImage, and colours only the first one found.
		/// </summary>
		public void Set( GameObject target )
		{
			if( null == target ) {
				return;
			}

			// Imageチェック
			Image img = target.GetComponent<Image>();
			if( null != img ) {
				Set( img );
				return;
			}

			// Textチェック
			UnityEngine.UI.Text text = target.GetComponent<UnityEngine.UI.Text>();
			if( null != text ) {
				Set( text );
				return;
			}

			// RawImageチェック
			RawImage raw = target.GetComponent<RawImage>();
			if( null != raw ) {
				Set( raw );
				return;
			}
		}
		public void Set<T>( T target ) where T : MaskableGraphic
		{
			if( null == target ) {
				return;
			}
			target.color = Get( target.color );
		}

		// 色を変更する
		public void SetColorTID( int tid )
		{
			mID = tid;
		}
	}

	public static class ColorUnitUtility
	{
		/// <summary>
		/// ColorUnit情報から指定コンポーネントの色を変更する
		/// </summary>
		public static void SetColorUnit( this UILabel ui, ColorUnit.State state )
		{
			if( null == ui ) {
				return;
			}

			ui.SetColorOption( state );
		}
		public static void SetColorUnit( this UISprite ui, ColorUnit.State state )
		{
			if( null == ui ) {
				return;
			}

			ui.SetColorOption( state );
		}
		public static void SetColorUnit( this UITexture ui, ColorUnit.State state )
		{
			if( null == ui ) {
				return;
			}

			ui.SetColorOption( state );
		}

		/// <summary>
		/// ColorUnit情報から指定ゲームオブジェクトの色を変更する
		/// </summary>
		public static void SetColorUnit( this GameObject go, ColorUnit.State state )
		{
			if( null == go ) {
				return;
			}

			UISprite sprite = go.GetComponent<UISprite>();
			UILabel label = go.GetComponent<UILabel>();
			UITexture texture = go.GetComponent<UITexture>();

			// Uses the same priority idea, UISprite then UILabel then UITexture, and updates only
			// the first one present.
			if( null != sprite ) {
				SetColorUnit( sprite, state );
			} else if( null != label ) {
				SetColorUnit( label, state );
			} else if( null != texture ) {
				SetColorUnit( texture, state );
			}
		}

		/// <summary>
		/// 指定ゲームオブジェクトと子供のColorUnitの色を変更する
		/// </summary>
		public static void SetAllColorUnits( this GameObject go, ColorUnit.State state )
		{
			if( null == go ) {
				return;
			}
			SetColorUnit( go, state );
			// Recurses depth first through every descendant, applying the state to each object
			// that has one of the three components.
			for( int i = 0; i < go.transform.childCount; ++i ) {
				Transform child = go.transform.GetChild( i );
				SetAllColorUnits( child.gameObject, state );
			}
		}
	}
}
