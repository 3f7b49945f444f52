//-- Desc : the states of the login scene's sequence (LoginScene.InitSequence), in the order the login runs them; ERROR ends it
public enum LoginSequence
{
	SEQ_SDK,
	SEQ_ANALISYS_PATCH,
	SEQ_ESSENTIAL_PATCH,
	SEQ_TUTORIAL,
	SEQ_TUTORIAL_COMPLETE,
	SEQ_PATCH,
	SEQ_OPTIONAL_PATCH,
	SEQ_CACHING,
	SEQ_PATCH_COMPLETE,
	SEQ_CONNECT_SERVER,
	SEQ_LOGIN,
	ERROR,
}
