/*
 * Carries the id and name of a quick match invitation.
 */
namespace Net
{
    public class QuickMatchInvite
    {
        public int ID;
        public string name;
    }
}
