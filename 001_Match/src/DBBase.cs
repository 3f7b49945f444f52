//-- Desc : the data one IClientDB holds; each store casts it to its own data class
public class DBBase
{
}
