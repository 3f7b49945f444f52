/*
 * Every frame, pushes seven serialized tuning values onto the material of the Graphic on the same
 * GameObject, so editing them in the Inspector changes the effect live. Start caches the Graphic
 * and its material once. Each property then reads or writes one named float on that cached
 * material.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>
/// GMFX_Element-ShaderにアニメーションをReal-Time実装する
///</summary>
public class GMFX_Anim_Manual : MonoBehaviour
{
    private Graphic graphic;            //GraphicComponent
    private Material animat;            //Graphicにて使用されているマテリアル

    /// <summary>
    /// These serialized fields are the source of the values: Update copies all of them to the
    /// material each frame.
    /// </summary>
    [SerializeField]
    private float AnimPosX = 0.0f;      // UV座標X
    [SerializeField]
    private float AnimPosY = 0.0f;      // UV座標Y
    [SerializeField]
    private float AnimRotation = 0.0f;  // UV回転
    [SerializeField]
    private float AnimFlowtime = 0.0f;  // UV座標Flow速度
    [SerializeField]
    private float AnimScale = 1.0f;     // UVズームイン・アウト
    [SerializeField]
    private float AnimShrpen = 1.0f;    // UVシャープネス
    [SerializeField]
    private float AnimBrighten = 1.0f;  // 明るさ調整

    /// <summary>
    /// Animation
    /// UV座標X
    /// </summary>
    public float _BldPosX
    {
        // Without a cached material the getter returns 0 and the setter does nothing. The other
        // properties follow the same pattern with their own shader property names.
        get { return !animat ? 0.0f : animat.GetFloat("_BldPosX"); }
        set { if (animat) animat.SetFloat("_BldPosX", value); }
    }

    /// <summary>
    /// Animation
    /// UV座標Y
    /// </summary>
    public float _BldPosY
    {
        get { return !animat ? 0.0f : animat.GetFloat("_BldPosY"); }
        set { if (animat) animat.SetFloat("_BldPosY", value); }
    }

    /// <summary>
    /// Animation
    /// UV回転
    /// </summary>
    public float _BldRot
    {
        get { return !animat ? 0.0f : animat.GetFloat("_BldRot"); }
        set { if (animat) animat.SetFloat("_BldRot", value); }
    }

    /// <summary>
    /// Animation
    /// UVズーム
    /// </summary>
    public float _BldScl
    {
        get { return !animat ? 0.0f : animat.GetFloat("_BldScl"); }
        set { if (animat) animat.SetFloat("_BldScl", value); }
    }
	
	public float _BldSha
	{
		get { return !animat ? 0.0f : animat.GetFloat("_BldSha");}
		set { if (animat) animat.SetFloat("_BldSha", value);}
	}
	
	public float _BldBrt
	{
		get { return !animat ? 0.0f : animat.GetFloat("_BldBrt");}
		set { if (animat) animat.SetFloat("_BldBrt", value);}
	}

    /// <summary>
    /// Animation
    /// UV座標Flow
    /// </summary>
    public float _FlowTm
    {
        get { return !animat ? 0.0f : animat.GetFloat("_FlowTm"); }
        set { if (animat) animat.SetFloat("_FlowTm", value); }
    }

    // Use this for initialization
    void Start ()
    {
        this.graphic = this.gameObject.GetComponent<Graphic>();
        // The material is read only once here, so a material assigned to the Graphic later is not
        // picked up.
        this.animat = !this.graphic ? null : this.graphic.material;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Values written to these properties from other code are overwritten by the serialized
        // fields on the next frame.
        this._BldPosX   = AnimPosX;
        this._BldPosY   = AnimPosY;
        this._BldRot    = AnimRotation;
        this._BldScl    = AnimScale;
		this._BldSha    = AnimShrpen;
		this._BldBrt    = AnimBrighten;
        this._FlowTm    = AnimFlowtime;
    }
}
