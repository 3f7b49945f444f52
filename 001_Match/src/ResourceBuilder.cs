/*
 * Assembles renderable objects from table data and the assets held by the shared
 * ResourceCacheManager. BuildMateiral takes a cached material and sets its textures, colors and
 * float values from arrays indexed by the shaderTexture, shaderColor and shaderFloatValue enums,
 * then caps the shader LOD by quality setting. The parts, stadium and shadow builders instantiate
 * a cached mesh and run material slots through BuildMateiral. For skinned parts and shadows, the
 * mesh is copied onto a new object whose bones are looked up by name in a target skeleton. Stadium
 * objects are indexed by child name so that team textures can be applied afterwards.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;


using System;

public class ResourceBuilder
{
    /// <summary>
    /// Visitor used by DoIterate; the dictionary is passed by ref so that each call adds to the
    /// same table.
    /// </summary>
    public delegate void ChildHandler(GameObject child, ref Dictionary<string, GameObject> hash);

    private ResourceCacheManager cacheMgr;

    public ResourceBuilder(ResourceCacheManager cacheManager)
    {
        cacheMgr = cacheManager;
    }

    /// <summary>
    /// マテリアル生成
    /// </summary>
    /// <param name="name">マテリアル名</param>
    /// <param name="shader">取得先のシェーダー</param>
    /// <param name="textures">取得先のテクスチャー</param>
    /// <param name="colors">取得先のカラー</param>
    /// <param name="values">取得先のバリュー</param>
    /// <param name="log">エラー文章出力先</param>
    /// <param name="backNumber">背番号</param>
    /// <param name="renderTexName">レンダーテクスチャーで管理している文章名</param>
    /// <returns></returns>
    public Material BuildMateiral(string name,
									string shader,
									string[] textures,
									int[] colors,
									float[] values,
									out string log,
									int backNumber = -1,
									string renderTexName = "")
    {
        // Starts empty; callers treat any non-empty value as a format template and fill it with
        // their own identifiers.
        log = string.Empty;

        // マテリアル生成
        Material	material = cacheMgr.FindMaterial(name);
		
        if (null != material)
        {
            // A cached material whose name contains Shadow is returned before the shader string or
            // any array is read, which is what lets BuildShadow pass an empty shader and null
            // arrays.
            if(material.name.Contains("Shadow"))
            {
                return material;
            }
		    
            // The shader path is split on '/' and its second segment is the property table key;
            // for example "Custom/Player" looks up "Player".
            string[]	tmp = shader.Split('/');

            ShaderProperty	property = ShaderPropertyTBL.GetData(tmp[1]);

            if (property != null)
            {	
                // テクスチャ
                for (int i = 0; i < textures.Length; i++)
                {
                    // Array position i is the shaderTexture value, so slot i is filled only when
                    // it has a name and the shader declares that texture; the enum name is also
                    // the property name given to SetTexture.
                    if (!textures[i].Equals(string.Empty) && property.IsContainTexture((shaderTexture)i))
                    {
                        // Only the _MainTex slot of the material named Player_Name takes the text
                        // rendered by RenderTextureManager instead of a texture file.
                        if(IsNameTexture(i, name))
                        {
                            RenderTexture renderTex =  cacheMgr.renderTexMgr.GetTexture(UIUtil.ConvertName(renderTexName));
                            if(null != renderTex)
                            {
                                material.SetTexture(((shaderTexture)i).ToString(), renderTex);
							}
							else
							{
								Debug.LogErrorFormat("RenderTexture is Null : {0} ", renderTexName);
							}
						}
						else
						{
							Texture texture = cacheMgr.FindTexture(textures[i]);

							if (null != texture)
							{
								material.SetTexture(((shaderTexture)i).ToString(), texture);
							}
							else
							{
								// Each failure overwrites log, so after the loops it holds only
								// the template of the last failed lookup.
								log = "[ShaderTexture] {0} / {1} / {2}";
							}
						}
                    }
                }

                // カラー
                for (int i = 0; i < colors.Length; i++)
                {
                    if (property.IsContainColor((shaderColor)i))
                    {
                        if (InGameColorTBL.GetColor(colors[i], out Color32 color))
                        {
                            material.SetColor(((shaderColor)i).ToString(), color);
                        }
                        else
                        {
                            log = "[ShaderColor] {0} - {1} / {2}";
                        }
                    }
                }

                // バリュー
                for (int i = 0; i < values.Length; i++)
                {
                    if (property.IsContainFloatValue((shaderFloatValue)i))
                    {
                        float	value = values[i];

                        // 背番号専用処理
                        if(backNumber != -1)
                        {
                            if(i == (int)shaderFloatValue.backnumber_01)
                            {
                                // Integer division splits the number into digits: backNumber 27
                                // gives 2 here for backnumber_01 and 27 % 10 = 7 below for
                                // backnumber_00; -1 means no back number and keeps the table
                                // values.
                                value = backNumber / 10;
                            }

                            if(i == (int)shaderFloatValue.backnumber_00)
                            {
                                value = backNumber % 10;
                            }
                        }
                        material.SetFloat(((shaderFloatValue)i).ToString(), value);
                    }
                }

            }
        }

        // A name missing from the cache skips all of the setup above and ends here with null.
        if (null == material)
        {
            return null;
        }

        // Caps the shader LOD by quality: HIGH 250, MEDIUM 200, LOW 100, while any other value
        // leaves it unchanged; the LOD is set on the shader, so every material using that shader
        // is affected.
        switch(GameSetting.quality)
        {
          case GameSetting.QUALITY.HIGH:
            material.shader.maximumLOD = 250;
            break;

            case GameSetting.QUALITY.MEDIUM:
            material.shader.maximumLOD = 200;
            break;

            case GameSetting.QUALITY.LOW:
            material.shader.maximumLOD = 100;
            break;
        }

        return material;
    }

    /// <summary>
    /// パーツアイテムの作成
    /// </summary>
    /// <param name="TID">パーツID</param>
    /// <param name="race">肌の種類</param>
    /// <param name="skin">皮膚の色</param>
    /// <param name="backNumber">背番号</param>
    /// <returns>作成したパーツアイテム情報を返す</returns>
    public GameObject BuildPartsItem(GameObject target, int TID, int race, int skin, int backNumber = -1, string renderTexName = "")
	{
		GameObject	clone = null;
		
		// Nothing is built when the parts table has no entry for TID, and clone stays null as the
		// return value.
		if (PartsMaterialTBL.GetData(TID, out List<PartsMaterialData> data))
		{
			// All entries of a part share one mesh, taken from the first entry.
			GameObject	meshTarget = cacheMgr.FindMesh(data[0].mesh);

			if(null == meshTarget)
			{
				return null;
			}

			clone = GameObject.Instantiate<GameObject>(meshTarget);
			
			SkinnedMeshRenderer	render = clone.transform.GetComponentInChildren<SkinnedMeshRenderer>();

			if(null == render)
			{
				GameObject.Destroy(clone);
				return null;
			}

			Material[]	materials = render.materials;
			
			foreach (PartsMaterialData d in data)
			{
				// materialIndex is 1-based: an entry with materialIndex 2 replaces slot 1 of the
				// renderer's material array.
				int		index = d.materialIndex - 1;

				string[]	textures = d.textures;

				// 肌、方向性チェック
				string textureName = CheckRaceSkinParts(TID, d.materialIndex, race, skin);
							
				// A non-empty result from CheckRaceSkinParts replaces the first texture name, so
				// that slot uses the race- and skin-specific texture.
				if (!textureName.Equals(string.Empty))
				{
					textures[0] = textureName;
				}

				string	log = string.Empty;

				materials[index] = BuildMateiral(	d.material,
												d.shader,
												textures,
												d.colors,
												d.values,
												out log,
												backNumber,
												renderTexName);

				if(!log.Equals(string.Empty))
				{
					// Fills the template returned by BuildMateiral with this entry's TID, name and
					// material.
					Debug.LogErrorFormat(log, d.TID, d.name, d.material);
				}			
			}

			// マテリアルをロード
			render.sharedMaterials = materials;

			// 存在しないJointと入れ替える
			GameObject	attach = AttachPlayerBone(target, clone);

			// The temporary clone can go because AttachPlayerBone copied its mesh and materials
			// onto a new object bound to the target's bones.
			GameObject.Destroy(clone);

			return attach;
		}

		return clone;
	}
	
	/// <summary>
	/// メッシュ作成
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
    public GameObject BuildPartsItem(List<PartsMaterialData> data)
    {
        // Unlike the overload above, entries are matched to material slots by position, so data
        // needs at least as many entries as the mesh has slots.
        GameObject	mesh = cacheMgr.FindMesh(data[0].mesh);

        if(null == mesh)
        {
            return null;
        }

        GameObject	item = GameObject.Instantiate<GameObject>(cacheMgr.FindMesh(data[0].mesh));
			
        SkinnedMeshRenderer	render = item.transform.GetComponentInChildren<SkinnedMeshRenderer>();

        if(null == render)
        {
            GameObject.Destroy(item);
            return null;
        }

        Material[]	target = render.materials;

        for (int i = 0; i < target.Length; i++)
        {
			string	log = string.Empty;

			target[i] = BuildMateiral(data[i].material, data[i].shader, data[i].textures, data[i].colors, data[i].values, out log);

			if(!log.Equals(string.Empty))
			{
				Debug.LogErrorFormat(log, data[i].TID, data[i].name, data[i].material);
			}

		}

		// マテリアルをロード
		render.sharedMaterials = target;

        // シャドーをUpdateで常に計算するように変更
        render.updateWhenOffscreen = true;

        return item;
    }

    /// <summary>
    /// スタジアム生成
    /// </summary>
    /// <param name="listData">取得先のデータ</param>
    /// <param name="stadium_res">ルートの名前</param>
    /// <param name="hashObject">探しやすいようにハッシュに追加する</param>
    /// <returns>生成したゲームオブジェクトを返す</returns>
    public GameObject BuildStadium(List<StadiumMaterialData> listData, string stadium_res, out Dictionary<string, GameObject> hashObject)
	{
		// Assigned before the null checks so that callers always receive a dictionary, which is
		// empty when nothing was built.
		hashObject = new Dictionary<string, GameObject>();

		if (null == listData)
		{
			return null;
		}

		GameObject	origObject = cacheMgr.FindMesh(stadium_res);

		if(null == origObject)
		{
			return null;
		}

		GameObject	clone = GameObject.Instantiate<GameObject>(origObject);

		// Each name maps to the first object found in a depth-first walk of the clone; the root
		// itself is not included.
		hashObject = MakeGameObjectHash(clone);

		Transform	target = null;

		foreach (StadiumMaterialData d in listData)
		{
			// Table rows that name objects absent from the stadium are skipped without a log.
			if (!hashObject.TryGetValue(d.objectName, out GameObject obj))
			{
				continue;
			}
			
			target = obj.transform;
			
			if(null == target)
			{
				Debug.LogErrorFormat("[BuildStadiumObject] Not found object ({0})", d.objectName);
				continue;
			}

			MeshRenderer	mRnd = target.GetComponent<MeshRenderer>();

			if(null == mRnd)
			{
				continue;
			}

			if(mRnd.sharedMaterials == null)
			{
				continue;
			}

			Material[]	shareMaterial = mRnd.sharedMaterials;

			for(int index = 0;index < shareMaterial.Length;index++)
			{
				// Rows whose material is Default-Material leave the renderer's materials as they
				// are.
				if(d.material.Equals("Default-Material"))
				{
					continue;
				}

				string		log = string.Empty;

				// Every slot of the object receives a material built from this one row.
				shareMaterial[index] = BuildMateiral(d.material, d.shader, d.textures, d.colors, d.values, out log);

				if(!log.Equals(string.Empty))
				{
					Debug.LogErrorFormat(log, d.TID, d.objectName, d.material);
				}
			}

			// sharedMaterials returns a copy of the array, so the edited array must be assigned
			// back for the changes to take effect.
			mRnd.sharedMaterials = shareMaterial;


		}

		return clone;
	}

	/// <summary>
	/// チームのスタジアムを生成する
	/// </summary>
	/// <param name="targetName"></param>
	/// <param name="hashObject"></param>
	/// <param name="resourceName"></param>
	public void BuildStadium_Team(string targetName, Dictionary<string, GameObject> hashObject, string resourceName)
	{
		if (null == hashObject)
		{
			return;
		}
		if (hashObject.TryGetValue(targetName, out GameObject obj))
		{
			MeshRenderer render = obj.GetComponent<MeshRenderer>();

			if (null != render)
			{
				// Renderer.materials hands back per-renderer material instances, so the team
				// texture changes only this object, and only slot 0 receives it as _MainTex.
				Material[]	materials = render.materials;

				if(null != materials[0])
				{
					Texture texture = cacheMgr.FindTexture(resourceName);

					if (null != texture)
					{
						materials[0].SetTexture(shaderTexture._MainTex.ToString(), texture);
					}
				}

				render.materials = materials;
			}			
		}
	}

	/// <summary>
	/// シャドウ作成
	/// </summary>
	/// <param name="model">画像を引っ付ける本体</param>
	/// <returns></returns>
	public List<GameObject> BuildShadow(GameObject model)
	{
		if(null == model)
		{
			return null;
		}

		GameObject	tmpShadow = GameObject.Instantiate(cacheMgr.FindSrcModel(res_model.shadow)) as GameObject;

		if(null == tmpShadow)
		{
			return null;
		}

		List<GameObject>	listShadow = new List<GameObject>();

		// Each child of the shadow template becomes one shadow mesh bound to the model's bones;
		// children whose names contain Root_Dummy are skipped.
		for(int i = 0; i < tmpShadow.transform.childCount; i++)
		{
			Transform	childItem = tmpShadow.transform.GetChild(i);

			if(null != childItem)
			{
				if(childItem.name.Contains("Root_Dummy"))
				{
					continue;
				}
				
				GameObject	shadow = AttachPlayerBone(model, childItem.gameObject);

				if(null != shadow)
				{
					SkinnedMeshRenderer render = shadow.GetComponent<SkinnedMeshRenderer>();

					if(null != render)
					{
						string	log = string.Empty;

						// Gets the cached shadow material through the early return in
						// BuildMateiral.
						render.sharedMaterial = BuildMateiral("M_ShadowMesh", "", null, null, null, out log);

						// Shadow meshes neither cast nor receive shadows, ignore light and
						// reflection probes, and stay updated off screen.
						render.updateWhenOffscreen = true;
						render.shadowCastingMode = ShadowCastingMode.Off;
						render.receiveShadows = false;

						render.lightProbeUsage = LightProbeUsage.Off;
						render.reflectionProbeUsage = ReflectionProbeUsage.Off;

                    }
                    
                    shadow.name = string.Format("{0}_{1}", "shadow", childItem.name);

					// Parenting to the model keeps the shadows with it; the template is destroyed
					// after the loop, which leaves these new objects intact.
					shadow.transform.parent = model.transform;

					shadow.SetActive(true);

					listShadow.Add(shadow);
				}
			}
		}

		//モデルの削除
		GameObject.Destroy(tmpShadow);

		return listShadow;
	}


	/// <summary>
	/// 指定名からTransformを見つける
	/// </summary>
	/// <param name="targetName">名前</param>
	/// <param name="tm">対象の親</param>
	/// <returns></returns>
	private Transform FindChildByName(string targetName, Transform tm)
    {
        // Searches depth-first, checking each node before its children, so the first match in that
        // order wins and null means no node has the name.
        if(tm.name == targetName)
        {
            return tm.transform;
        }

        foreach(Transform t in tm)
        {
            Transform child = FindChildByName(targetName, t);

            if(null != child)
            {
                return child;
            }      
        }

        return null;
    }

    private bool IsNameTexture(int i, string name)
    {
	    return (i == (int)shaderTexture._MainTex && name.Equals("Player_Name"));
    }

	#region メッシュ生成関係

	/// <summary>
	/// 存在しないJointと差し替える処理
	/// </summary>
	/// <param name="target"></param>
	/// <param name="clone"></param>
	public GameObject AttachPlayerBone(GameObject target, GameObject clone)
	{
		// リソースから取ったデータ
		SkinnedMeshRenderer render = clone.transform.GetComponentInChildren<SkinnedMeshRenderer>();

		if(null == render)
		{
			Debug.Log("!");
		}

		// メッシュ・マテリアル格納
		GameObject mesh = new GameObject(clone.name);

		SkinnedMeshRenderer skinMesh = mesh.AddComponent<SkinnedMeshRenderer>();

		// 流し込み
		Transform[] bones = new Transform[render.bones.Length];

		// Each source bone is replaced by the same-named transform under target; a name with no
		// match leaves null in that position.
		for (int i = 0; i < render.bones.Length; i++)
		{
			// Jointを更新
			bones[i] = FindChildByName(render.bones[i].name, target.transform);
		}

		skinMesh.bones = bones;
		// The new object shares the source mesh, and its sharedMaterials take the source
		// renderer's materials.
		skinMesh.sharedMesh = render.sharedMesh;
		skinMesh.sharedMaterials = render.materials;

		// シャドーをUpdateで常に計算するように変更
		skinMesh.updateWhenOffscreen = true;

		if(null != skinMesh && null != render)
		{
			skinMesh.quality = render.quality;
		}
		
		return mesh;
	}
	#endregion

	/// <summary>
	/// 「ゲームオブジェクト名」→「ゲームオブジェクト」のハッシュを作成
	/// </summary>
	/// <param name="target"></param>
	/// <returns></returns>
	private Dictionary<string, GameObject> MakeGameObjectHash(GameObject target)
    {
        Dictionary<string, GameObject>	hash = new Dictionary<string, GameObject>();

        IterateChildren(target, new ChildHandler(CHCallBack), true, ref hash);

        return hash;
    }
	
	private void IterateChildren(
		GameObject				gameObject,
		ChildHandler			childHandler,
		bool					recursive,
		ref Dictionary<string, GameObject>	hash
	) {
		DoIterate(gameObject, childHandler, recursive, ref hash);
	}

	private void DoIterate(GameObject gameObject,
		ChildHandler childHandler,
		bool recursive,
		ref Dictionary<string, GameObject>	hash){
		int touchTargetLayer = 0;

		Transform targetTransform = null;
		// Visits each child before that child's own children, so names nearer the top of each
		// branch are registered first.
		for(touchTargetLayer = 0;touchTargetLayer < gameObject.transform.childCount;touchTargetLayer++)
		{
			targetTransform = gameObject.transform.GetChild(touchTargetLayer);
				childHandler(targetTransform.gameObject, ref hash);

			if(recursive){
				DoIterate(targetTransform.gameObject, childHandler, true, ref hash);
			}
		}

	}

	private void CHCallBack(GameObject child, ref Dictionary<string, GameObject> hash)
    {
        // On duplicate names the first object visited is kept and later ones are ignored.
        if(!hash.ContainsKey(child.name))
        {
            hash.Add(child.name, child);
        }
    }

	/// <summary>
	/// レース、肌で変わるパーツをチェックし、
	/// そのパーツがレース、肌で変わる場合のみテクスチャ名を取得する
	/// </summary>
	/// <param name="TID"></param>
	/// <param name="race"></param>
	/// <param name="skin"></param>
	/// <returns></returns>
	private string CheckRaceSkinParts(int TID, int index, int race, int skin)
	{
		PartsItemData data = PartsItemTBL.GetData(TID);

		if(data != null)
		{
			// 左グラブ、右グラブの場合
			switch(data.type)
			{
				case partsType.d_pitcher_gloveL:
				case partsType.d_pitcher_gloveR:
				case partsType.d_firstBase_gloveL:
				case partsType.d_firstBase_gloveR:
				case partsType.d_infield_gloveL:
				case partsType.d_infield_gloveR:
				case partsType.d_outfield_gloveL:
				case partsType.d_outfield_gloveR:
				case partsType.c_glove:
					{
						// Only the second material slot (materialIndex 2) of glove parts uses the
						// race and skin texture; every other case returns an empty string.
						if (index == 2)
						{
							return cacheMgr.GetRaceTexture(data.type, (raceType)race, skin);
						}
					}
					break;
			}
		}
		
		return string.Empty;
	}

}
