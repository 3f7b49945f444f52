//-- Desc : keys of HighlightHomerunDefineTBL (row id = numeric value): the forced hit of a home run in a highlight
public enum HighlightHomerunDefineType
{
	HighlightHomerunLRvalueMin = 0,
	HighlightHomerunLRvalueMax = 1,
	HighlightHomerunLHvalueMin = 2,
	HighlightHomerunLHvalueMax = 3,
	HighlightHomerunLRForce = 4,
	HighlightHomerunCenterForce = 5,
	Max = 6
}
