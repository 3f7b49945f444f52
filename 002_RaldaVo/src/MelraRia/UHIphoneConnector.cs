/*
 * A MonoBehaviour holder whose static Get stays null until some code assigns an instance through
 * the setter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UHCOMMON;
using MelraRia;

namespace MelraRia
{
	public class UHIphoneConnector  : MonoBehaviour
	{
		static UHIphoneConnector instance;

		public static UHIphoneConnector Get
		{
			get { return instance; }
			set { instance = value; }
		}

	}
}
