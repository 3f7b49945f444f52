//-- Desc : a scene's protocol: it registers its receivers with NetworkManager on Initialize and gives them back to GlobalProtocol on Destroy
public interface IProtocol
{
	bool Initialize(IScene obj);
	void Destroy();
}
