/// <summary>
/// Surface kind of a stadium mesh, set on its Attribute component; picks the bounce and roll damping of the ball.
/// </summary>
public enum MeshAttribute
{
	NN_Normal = 0,		//!< plain ground
	HD_Cement,			//!< cement
	HD_Stand,			//!< stands
	FS_Fence,			//!< outfield fence
	WB_Web,				//!< back net
	IR_WireMesh,		//!< wire mesh
	MD_Mound,			//!< mound
	HR_HomerunChecker,	//!< home-run line checker
	OT_Stadium,			//!< other stadium parts
	Max
}
