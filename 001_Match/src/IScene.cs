//-- Desc : a scene that AppScene keeps as current: asked first on back, and moved to a sub scene and tab
public interface IScene
{
	bool OnBack();
	bool OnMove(int subScene, int subTab);
}
