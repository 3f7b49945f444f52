#region ENUM
/// <summary>
/// 네트워크 주소 타입
/// </summary>
enum E_NETWORK_ADDRESS_TYPE
{
	eNAT_IPADDRESS,//IP
	eNAT_DOMAIN,//DOMAIN
};
#endregion
