/*
 * Describes one text effect (a shadow, outline or gradient) tied to a State, and applies it to a
 * GameObject's uGUI components. Set routes to the Apply method for the configured effect. Each
 * Apply method adds its component when turning on, and when turning off it only disables the
 * component and never removes it. Colours come from ColorRegister by ID with a separate 0–255
 * alpha, and distance and direction are copied onto the component. UILabel keeps a list of these
 * units and calls Set with isOn true only for the units of the state it selects.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	[Serializable]
	public class EffectUnit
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
		}
		public enum TextEffect
		{
			None,
			Shadow,
			Outline,
			Gradient,
		}
		[SerializeField] State mState;
		[SerializeField] TextEffect mEffect;
		[SerializeField] int mColorID01 = 0;
		[SerializeField] int mAlpha01 = 255;
		[SerializeField] int mColorID02 = 1;
		[SerializeField] int mAlpha02 = 255;
		[SerializeField] Vector2Int mDistance = new Vector2Int( 1, -1 );
		[SerializeField] Coffee.UIExtensions.UIGradient.Direction mDirection = Coffee.UIExtensions.UIGradient.Direction.Vertical;

		public EffectUnit()
		{
			mState = State.Normal;
			mEffect = TextEffect.None;
			mColorID01 = 0;
			mAlpha01 = 255;
			mColorID02 = 1;
			mAlpha02 = 255;
			mDistance = new Vector2Int( 1, -1 );
			mDirection = Coffee.UIExtensions.UIGradient.Direction.Vertical;
		}
		public EffectUnit( State state )
		{
			mState = state;
			mEffect = TextEffect.None;
			mColorID01 = 0;
			mAlpha01 = 255;
			mColorID02 = 1;
			mAlpha02 = 255;
			mDistance = new Vector2Int( 1, -1 );
			mDirection = Coffee.UIExtensions.UIGradient.Direction.Vertical;
		}
		public EffectUnit( State state, TextEffect eff )
		{
			mState = state;
			mEffect = eff;
			mColorID01 = 0;
			mAlpha01 = 255;
			mColorID02 = 1;
			mAlpha02 = 255;
			mDistance = new Vector2Int( 1, -1 );
			mDirection = Coffee.UIExtensions.UIGradient.Direction.Vertical;
		}

		public State state { get { return mState; } }
		public TextEffect effect { get { return mEffect; } }
		public UnityEngine.Color color01 { get { return Get( mColorID01, mAlpha01 ); } }
		public UnityEngine.Color color02 { get { return Get( mColorID02, mAlpha02 ); } }
		public Vector2Int distance { get { return mDistance; } }
		public Coffee.UIExtensions.UIGradient.Direction direction { get { return mDirection; } }

		/// <summary>
		/// Looks up a registered colour and replaces its alpha with alpha/255, so 255 gives 1.0 and
		/// 128 gives about 0.502. While ColorRegister reports no colours, the result stays magenta.
		/// </summary>
		UnityEngine.Color Get( int id, int alpha )
		{
			Color result = Color.magenta;
			if( 0 < ColorRegister.colorSize ) {
				result = ColorRegister.GetColor( id );
				result.a = 1.0f * alpha / 255;
			}
			return result;
		}

		/// <summary>
		/// 設定値を元にフラグに沿ったエフェクトを設定する
		/// </summary>
		public void Set( GameObject target, bool isOn )
		{
			if( null == target ) {
				return;
			}

			// フラグに沿ってエフェクトを適用
			switch( mEffect ) {
				case TextEffect.Shadow:
					ApplyShadow( target, isOn );
					break;
				case TextEffect.Outline:
					ApplyOutline( target, isOn );
					break;
				case TextEffect.Gradient:
					ApplyGradient( target, isOn );
					break;
				// With no effect configured, turning on disables any existing Shadow, Outline and
				// gradient component on the target, and turning off leaves them as they are.
				default:
					if( isOn ) {
						ApplyShadow( target, false );
						ApplyOutline( target, false );
						ApplyGradient( target, false );
					}
					break;
			}
		}

		private void ApplyShadow( GameObject target, bool isOn )
		{
			if( null == target ) {
				return;
			}

			// Turning on is ignored unless this is a shadow unit, but turning off disables the
			// component whatever the unit's effect, which is how the default branch in Set
			// switches off every effect.
			if( isOn && TextEffect.Shadow != mEffect ) {
				return;
			}

			// Shadowコンポーネントのチェック
			Shadow eff = target.GetComponent<Shadow>();
			// Because Outline derives from Shadow in uGUI, the lookup above can also find an
			// Outline component.
			if( false == isOn && null == eff ) {
				return;
			}

			// シャドウオフのときは ※シャドウのみの削除を受け付けてないので無効にする。
			if( false == isOn ) {
				if( null != eff ) { eff.enabled = false; }
				return;
			}

			// シャドウオンのときはなかったら追加する
			if( null == eff ) {
				eff = target.AddComponent<Shadow>();
			}

			eff.enabled = true;
			eff.effectColor = color01;
			eff.effectDistance = distance;
			// With useGraphicAlpha false, the effect colour's own alpha is used without being
			// multiplied by the text's alpha.
			eff.useGraphicAlpha = false;
		}
		private void ApplyOutline( GameObject target, bool isOn )
		{
			if( null == target ) {
				return;
			}

			if( isOn && TextEffect.Outline != mEffect ) {
				return;
			}

			// Outlineコンポーネントのチェック
			Outline eff = target.GetComponent<Outline>();

			// アウトラインオフのときは
			// ※アウトラインのみの削除を受け付けてないので無効にする。
			if( false == isOn ) {
				if( null != eff ) { eff.enabled = false; }
				return;
			}

			// アウトラインオンのとき
			// なかったら追加する
			if( null == eff ) {
				eff = target.AddComponent<Outline>();
			}

			eff.enabled = true;
			eff.effectColor = color01;
			eff.effectDistance = distance;
			eff.useGraphicAlpha = false;
		}
		private void ApplyGradient( GameObject target, bool isOn )
		{
			if( null == target ) {
				return;
			}

			if( isOn && TextEffect.Gradient != mEffect ) {
				return;
			}

			// Gradientコンポーネントのチェック
			Coffee.UIExtensions.UIGradient eff = target.GetComponent<Coffee.UIExtensions.UIGradient>();

			// グラデーションオフのときは
			// ※グラデーションのみの削除を受け付けてないので無効にする。
			if( false == isOn ) {
				if( null != eff ) { eff.enabled = false; }
				return;
			}

			// グラデーションオンのとき
			// なかったら追加する
			if( null == eff ) {
				eff = target.AddComponent<Coffee.UIExtensions.UIGradient>();
			}

			eff.enabled = true;
			eff.color1 = color01;
			eff.color2 = color02;
			eff.direction = direction;
		}

		/// <summary>
		/// Only positive IDs overwrite, so zero or a negative value keeps the current ID. For
		/// example, SetColor(7, 0) sets the first colour to ID 7 and leaves the second as it was.
		/// </summary>
		public void SetColor( int color01 = 0, int color02 = 0 )
		{
			if( 0 < color01 ) {
				mColorID01 = color01;
			}
			if( 0 < color02 ) {
				mColorID02 = color02;
			}
		}
		public void SetDistance( Vector2Int distance )
		{
			mDistance = distance;
		}
	}
}
