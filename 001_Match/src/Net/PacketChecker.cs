//-- Desc : the login and the league start from a clean slate: no request stays pending from before
public static class PacketChecker
{
	public static void UnlockAll()
	{
		Net.Packet.UnlockAll();
	}
}
