//-- Desc : camera data of one camera type: a single setting (CameraData) or a random pick among several (CameraDataEx)
public interface ICameraData
{
	bool isValid { get; }
	CameraType getType { get; }
	CameraData getData { get; }
}
