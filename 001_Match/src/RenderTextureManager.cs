/*
 * Renders a piece of text once into its own copy of a template RenderTexture and keeps one texture
 * per distinct string. The Text component is filled and scaled by length, then the normally
 * inactive camera draws it into the new texture, which is stored with the text as its key.
 * GetTexture serves cached entries and builds missing ones on demand, and OnDestroy releases every
 * stored texture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
	@file RenderTextureManager.cs
	@brief レンダーテクスチャの管理クラス
*/
public class RenderTextureManager : MonoBehaviour
{
	[SerializeField]
	private Camera				targetCamera;

	[SerializeField]
	private RenderTexture		nameTexture;

	[SerializeField]
	private Text				textObject;

	/// <summary>
	/// ランテキャのデータ群
	/// </summary>
	private Dictionary<string, RenderTexture> dataList;

	/// <summary>
	/// ランテクスチャーを追加
	/// </summary>
	/// <param name="text"></param>
	public void AddRenderTexture(string text)
	{
		if(dataList == null)
		{
			dataList = new Dictionary<string, RenderTexture>();
		}

		// A repeat request returns without rendering, so each string is drawn at most once.
		if(dataList.ContainsKey(text))
		{
			return;
		}


		//一度有効化させないとレンダリングできない場合がある
		UIUtil.SetActive(targetCamera.gameObject, true);

		RenderTexture	tex = GameObject.Instantiate<RenderTexture>(nameTexture);

		textObject.text = text;
		
		//文章が一定分あったら縦横比を変えて文章が枠内に収まるようにする。実際のテクスチャを変えているわけではない
		if(7 <= text.Length)
		{
			textObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		else
		{
			textObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		targetCamera.targetTexture	= tex;
		targetCamera.Render();

		RenderTexture.active = tex;

		dataList.Add(text, tex);

		UIUtil.SetActive(targetCamera.gameObject, false);

		//すぐそばにあると、材質が反映される関係で本体のオブジェクトも文字が書かれたテクスチャになってしまうので、少し位置を動かす
		gameObject.transform.Translate(new Vector3(100, 0, 0));
	}

	/// <summary>
	/// 文章からテクスチャを取得
	/// 文章に合致するテクスチャがすでに生成されている場合は、そのデータを返し、一致するのが無い場合はデータを生成し返す
	/// </summary>
	/// <param name="text">文章</param>
	/// <returns></returns>
	public RenderTexture GetTexture(string text)
	{
		if(dataList == null)
		{
			dataList = new Dictionary<string, RenderTexture>();
		}

		//見つからなかったら、追加してから取る
		if(!dataList.ContainsKey(text))
		{
			AddRenderTexture(text);
		}

		return dataList[text];
	}

	/// <summary>
	/// 生成したテクスチャを破棄
	/// </summary>
	private void OnDestroy()
	{
		if(dataList == null)
		{
			return;
		}

		if(targetCamera != null)
		{
			targetCamera.targetTexture = null;
		}

		// Each texture was made by Instantiate, so it is released and destroyed here, after the
		// camera target and the active texture slot stop pointing at it.
		foreach(RenderTexture tex in dataList.Values)
		{
			if(tex == null)
			{
				continue;
			}
			if(RenderTexture.active == tex)
			{
				RenderTexture.active = null;
			}
			tex.Release();
			Destroy(tex);
		}
		dataList.Clear();
	}
}
