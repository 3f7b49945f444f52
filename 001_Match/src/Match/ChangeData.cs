/*
 * Read-only pair of card IDs recording one substitution: the card that enters and the card that
 * leaves.
 */
using UnityEngine;

namespace Match
{
    public class ChangeData
    {
        public ChangeData( int inID, int outID)
        {
            inCardTID = inID;
            outCardTID = outID;
        }
        public int inCardTID { get; private set; }
        public int outCardTID { get; private set; }

    }
}
