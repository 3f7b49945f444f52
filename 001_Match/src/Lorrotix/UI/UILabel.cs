/*
 * A Text component that holds per-state colour, effect and text-setting lists and applies them,
 * with Awake applying the Normal colour and effect in play mode. SetTextOption is the table-driven
 * path. It resolves an ID through TextUIEffectTBL, makes sure colour and effect units exist for
 * the state, fills them from the shadow, outline and gradient tables, and applies them. It then
 * enables or disables each effect component depending on whether its table ID is positive. These
 * steps must stay in this order, because each later step iterates over units that the earlier
 * steps add.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Lorrotix.UI
{
	public class UILabel : UnityEngine.UI.Text
	{
		[SerializeField, HideInInspector] List<ColorUnit> mColors;
		[SerializeField, HideInInspector] List<EffectUnit> mEffects;

		[SerializeField, HideInInspector] List<TextSetUnit> mTextSets;

		// Use this for initialization
		public void Awake()
		{
			base.Start();
			if( Application.isPlaying ) {
				SetColorOption( ColorUnit.State.Normal );
				SetEffectOption( EffectUnit.State.Normal );
			}
		}

		/// <summary>
		/// Every matching unit is applied in list order, so if one state has duplicates, the last
		/// unit wins.
		/// </summary>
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
		public void SetEffectOption( EffectUnit.State state )
		{
			if( null == mEffects ) {
				return;
			}

			foreach( EffectUnit unit in mEffects ) {
				// Units of other states are switched off. All units of one effect type share the
				// same component, so a later off unit of that type can disable what an earlier
				// matching unit enabled.
				unit.Set( gameObject, state == unit.state ? true : false );
			}
		}


		/// <summary>
		/// Txtテーブルで管理してるテキスト設定を適用させる
		/// </summary>
		public void SetTextOption( int setTID )
		{
			if( null == mTextSets ) {
				mTextSets = new List<TextSetUnit>();
			}
			// An empty list gets one default Normal unit, so the lookup below runs at least once,
			// and every unit receives the same setTID.
			if( 0 >= mTextSets.Count ) {
				mTextSets.Add( new TextSetUnit() );
			}
			foreach( TextSetUnit unit in mTextSets ) {
				unit.SetTID( setTID );

				// 登録IDからテキストエフェクト情報を取得
				TextUIEffectData data = TextUIEffectTBL.GetData( unit.registID );
				if( null != data ) {
					// デフォルト文字色を設定する
					SetColor( data.defaultColorTID, (int)unit.state );

					// シャドウ＆アウトライン＆グラデーションの情報を設定する
					// Checkしてないと別ステートのエフェクトが消える
					CheckEffect( (int)unit.state, data.shadowTID, EffectUnit.TextEffect.Shadow );
					CheckEffect( (int)unit.state, data.outlineTID, EffectUnit.TextEffect.Outline );
					CheckEffect( (int)unit.state, data.gradientTID, EffectUnit.TextEffect.Gradient );

					// シャドウ＆アウトライン＆グラデーションエフェクトを設定する
					SetEffect( data.gradientTID, data.outlineTID, data.shadowTID, (int)unit.state );

					// 3項目データをActiveにセットする
					ActiveEffect( data.gradientTID, data.outlineTID, data.shadowTID, (int)unit.state );
				}
			}
		}

		/// <summary>
		/// 指定状態のカラーデータをセットする（存在していなければAdd）
		/// </summary>
		private void SetColor( int colorTID, int state )
		{
			// データが作成されてれば処理
			if( 0 < colorTID ) {
				// 指定状態のカラー情報が無い場合Addしておく
				CheckColor( state );
			}

			// 文字カラー設定
			foreach( ColorUnit unit in mColors ) {
				// A non-positive colorTID skips CheckColor but is still assigned to any existing
				// unit of that state.
				if( state == (int)unit.state ) {
					unit.SetColorTID( colorTID );      // データを設定すればSetメソッドで登録してくれる
					unit.Set( this );
				}
			}
		}

		/// <summary>
		/// 指定状態のカラー情報があるかチェック、無かったらAddしてる
		/// </summary>
		private void CheckColor( int state )
		{
			// ステートが存在するかチェック
			foreach( ColorUnit unit in mColors ) {
				if( (int)unit.state == state ) {
					return;   // 見つかったら処理終わる
				}
			}

			// 見つからなかったらステート情報を追加していく
			mColors.Add( new ColorUnit( (ColorUnit.State)state ) );
		}

		/// <summary>
		/// 指定状態のエフェクトデータがあるかチェック、無かったらAddしてる
		/// </summary>
		private void CheckEffect( int state, int effTID, EffectUnit.TextEffect type )
		{
			// データが作成されているか
			if( 0 < effTID ) {
				// 文字種のエフェクト情報があるかチェック
				foreach( EffectUnit unit in mEffects ) {
					if( type == unit.effect &&                                      // タイプが一致してるか
						state == (int)unit.state ) {                                // 状態が一致してるか
						return;                                                     // 見つかったら処理終わる
					}
				}

				// 見つからなかったら文字エフェクト情報を追加していく
				mEffects.Add( new EffectUnit( (EffectUnit.State)state, type ) );
			}
		}

		/// <summary>
		/// 指定状態のエフェクトを設定する
		/// </summary>
		private void SetEffect( int gradient, int outline, int shadow, int state )
		{
			// 文字種のエフェクト情報があるかチェック
			foreach( EffectUnit unit in mEffects ) {
				// After being filled from the table, each matching unit is applied with isOn true,
				// which adds its component if needed. A missing table row leaves the unit's
				// previous colours and distance in place.
				if( state == (int)unit.state ) {
					switch( unit.effect ) {
						case EffectUnit.TextEffect.Gradient:
							ContentsGradientData gradientData = ContentsGradientTBL.GetData( gradient );
							if( null != gradientData ) {
								// エフェクトを設定
								unit.SetColor( gradientData.colorTID_Top, gradientData.colorTID_Bottom );
							}
							break;
						// For Outline and Shadow the second colour argument is 0, which
						// EffectUnit.SetColor ignores, so only the first colour changes.
						case EffectUnit.TextEffect.Outline:
							ContentsOutLineData outlineData = ContentsOutLineTBL.GetData( outline );
							if( null != outlineData ) {
								// エフェクトを設定
								unit.SetColor( outlineData.colorTID, 0 );
								unit.SetDistance( outlineData.distance );
							}
							break;
						case EffectUnit.TextEffect.Shadow:
							ContentsShadowData shadowData = ContentsShadowTBL.GetData( shadow );
							if( null != shadowData ) {
								// エフェクトを設定
								unit.SetColor( shadowData.colorTID, 0 );
								unit.SetDistance( shadowData.distance );
							}
							break;
						default:
							break;
					}

					// エフェクトを設定する
					unit.Set( gameObject, true );
				}
			}
		}

		/// <summary>
		/// 指定状態のエフェクトをActiveにする
		/// </summary>
		private void ActiveEffect( int gradient, int outline, int shadow, int state )
		{
			// 文字種のエフェクト情報があるかチェック
			foreach( EffectUnit unit in mEffects ) {
				if( state == (int)unit.state ) {
					// シャドウの有効状態を変更
					Shadow shadowComp = gameObject.GetComponent<Shadow>();
					// This runs after SetEffect and overrides it: a component stays enabled only
					// when its table ID is positive. For example, shadowTID 0 disables any Shadow
					// present.
					if( null != shadowComp ) { shadowComp.enabled = 0 < shadow; }

					// アウトラインの有効状態を変更
					Outline outlineComp = gameObject.GetComponent<Outline>();
					if( null != outlineComp ) { outlineComp.enabled = 0 < outline; }

					// グラデーションの有効状態を変更
					UnityEngine.UI.Extensions.Gradient gradientComp = gameObject.GetComponent<UnityEngine.UI.Extensions.Gradient>();
					if( null != gradientComp ) { gradientComp.enabled = 0 < gradient; }
				}
			}
		}
	}
}
