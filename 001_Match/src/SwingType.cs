//-- Desc : batter swing animation (nSwing); 0: none
public enum SwingType
{
	None = 0,
}
