using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
namespace UnityEngine.UI.Extensions
{
	public enum AutoCompleteSearchType
	{
		/// <summary>
		/// Sort the List Alphabetically and select the correct option
		/// </summary>
		ArraySort,
		/// <summary>
		/// Linq the list being used
		/// </summary>
		Linq
	};
}
