/*
 * Pairs an award type with the player record that earned it, the award's ranking and a position
 * score that defaults to -1.
 */
namespace LeagueSeason
{
    public class PlayerAwardInfo
    {
        public PlayerAwardType  type { get; private set; }
        public IRecord          record { get; private set; }
        public int              ranking { get; private set; }
        public int              posPoint { get; private set; }

        public bool             isValid { get { return (record != null) ? true : false; } }
        /// <summary>
        /// These three read the record directly, so isValid should be checked first; Adjust can
        /// replace the record later.
        /// </summary>
        public int              cardUID { get { return record.uniqueID; } }
        public int              cardTID { get { return record.cardTID; } }
        public int              teamTID { get { return record.teamTID; } }

        public PlayerAwardInfo(PlayerAwardType _type, IRecord _record, int _ranking, int _posPoint = -1)
        {
            type = _type;
            record = _record;
            ranking = _ranking;
            posPoint = _posPoint;
        }

        public void Adjust(IRecord _record)
        {
            record = _record;
        }
    }
}
