using UnityEngine;

/// <summary>
/// C-1-5a-3-1.待機時の関数
/// </summary>
public class DIdleFunc {
	
}
