using UnityEngine;

//-- Desc : NetworkManager's frame hook: hands the received packets and connect results to the game on the main thread
public class NetworkManagerPump : MonoBehaviour
{
	void Update()
	{
		Singleton<NetworkManager>.Inst.Update();
	}

	void OnApplicationQuit()
	{
		Singleton<NetworkManager>.Inst.DisconnectAll();
	}
}
