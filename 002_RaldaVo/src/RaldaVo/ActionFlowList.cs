/*
 * Serializable wrapper holding a list of ActionFlowModel entries, initially empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RaldaVo
{
	[Serializable]
	public class ActionFlowList {
		public List<ActionFlowModel> list = new List<ActionFlowModel>();
	}
}
