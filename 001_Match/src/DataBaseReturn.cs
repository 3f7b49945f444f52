using UnityEngine;

public class DataBaseReturn : MonoBehaviour 
{
    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
