#region Delegate
public delegate void dgMsgInvoke(MsgID selMsgID);
public delegate void dgMessage();
/// <summary>	Delegate definition for UI event</summary> 
public delegate void dgOnUIEvent();
/// <summary>	Delegate definition for onUIEvent with 1 argument</summary>
public delegate void dgOnUIEventArg1(int value);
/// <summary>	Delegate definition for onUIEvent with 1 argument</summary>
public delegate void dgOnUIEventArg1Ex(int value, dgOnUIEvent refresh);
/// <summary>	Delegate definition for onUIEvent with 2 argument</summary> 
public delegate void dgOnUIEventArg2(int value, int value2);
/// <summary>	Delegate definition for onUIEvent with 2 argument</summary> 
public delegate void dgOnUIEventArg2Ex(int value, int value2, dgOnUIEvent refresh);
/// <summary>	Delegate definition for onUIEvent</summary> 
public delegate void dgOnUIEventEx(dgOnUIEvent refresh);
/// <summary>	Delegate definition for onUIEvent with 1 bool argument</summary>
public delegate void dgOnUIEventArg3(bool value);


public delegate void dgEventFinish(IEvent _event);

public delegate void SetPosDelegate(UnityEngine.Vector3 pos);

public delegate void SetPositionDelegate(UnityEngine.Vector3 pos);
#endregion
