/*
 * Stores boolean defense flags keyed by DefenseValueType. OnBaseStepMotion and FensePlayDirect
 * live in dedicated fields and every other type lives in a dictionary, with SetValue and GetValue
 * routing each type the same way. A type that was never set reads as false.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEnum;

public class DefenseValueContainer : MonoBehaviour {

	bool OnBaseStepMotion;
  bool FensePlayDirect;
   // true이면 펜스 직접 캐치 false 이면 펜스 스텝 캐치
  private Dictionary<DefenseValueType, bool> ValueDictionary = new Dictionary<DefenseValueType, bool>();
	
	//---------------------------------------------------------------------------------
	/// <summary>
	///  리셋.
	/// </summary>
	//---------------------------------------------------------------------------------
	public void Reset()
	{
		// Only dictionary entries are cleared; the two field-backed flags keep their values across
		// Reset.
		ValueDictionary.Clear();
	}

	//---------------------------------------------------------------------------------
	/// <summary>
	/// 설정.
	/// </summary>
	/// <param name="Type">Type.</param>
	/// <param name="Value">Value.</param>
	//---------------------------------------------------------------------------------
	public void SetValue( DefenseValueType Type, bool Value )
	{
		switch( Type )
		{
		case DefenseValueType.OnBaseStepMotion:
			OnBaseStepMotion = Value;
			break;
    case DefenseValueType.FensePlayDirect:
      FensePlayDirect = Value;
      break;
		default:
			// Removing before adding overwrites an existing entry, since Dictionary.Add throws on
			// a duplicate key.
			if( ValueDictionary.ContainsKey(Type) == true )
			{
				ValueDictionary.Remove( Type );
			}
			ValueDictionary.Add( Type, Value );
			break;
		}
	}

	//---------------------------------------------------------------------------------
	/// <summary>
	/// 값 얻기.
	/// </summary>
	/// <returns><c>true</c>, if value was gotten, <c>false</c> otherwise.</returns>
	/// <param name="Type">Type.</param>
	//---------------------------------------------------------------------------------
	public bool GetValue( DefenseValueType Type )
	{
		switch( Type )
		{
		case DefenseValueType.OnBaseStepMotion:
			return OnBaseStepMotion;
    case DefenseValueType.FensePlayDirect:
      return FensePlayDirect;
		default:
			// A missing key returns false, so an unset flag and one set to false cannot be told
			// apart.
			if( ValueDictionary.ContainsKey(Type) == false )
			{
				return false;
			}
			bool value = false;
			if( ValueDictionary.TryGetValue( Type, out value ) == false )
			{
				return false;
			}
			return value;
		}
	}

}
