/*
 * Holds one club card's IDs, grade and a head-coach flag, together with its Training and
 * Attributes objects. Upgrades and staff experience rates are passed on to Training;
 * ClearStaffExpUp sets the rate to 0.0. Attribute slots are rebuilt as a whole set from a list,
 * and reads check the slot index against Attributes' maxCount.
 */
using System.Collections.Generic;

public class MyClubInfo
{
    public int grade = 0;
    public int cardTID = 0;
    public int cardKindTID = 0;
    public bool isEffHeadCoach = false;

    public MyClub.Training training { get; private set; }
    public MyClub.Attributes attribute { get; private set; }

    public MyClubInfo( int cardTID, int cardKindTID )
    {
        this.cardTID        = cardTID;
        this.cardKindTID    = cardKindTID;

        training    = new MyClub.Training( cardTID, cardKindTID );
        attribute   = new MyClub.Attributes();
    }

    /// <summary>
    /// Updates the stored IDs before passing them to Training, so both hold the same card.
    /// </summary>
    public void OnUpgrade( int cardTID, int cardKindTID )
    {
        this.cardTID        = cardTID;
        this.cardKindTID    = cardKindTID;

        training.OnUpgrade( cardTID, cardKindTID );
    }

    public void Reset()
    {
        training.Reset();
    }

    public void SetStaffExpUp( double rate )
    {
        training.SetStaffExpUp( rate );
    }

    public void ClearStaffExpUp()
    {
        training.SetStaffExpUp( 0.0d );
    }

    /// <summary>
    /// A null list leaves the slots untouched. Otherwise every slot is first reset to tID 0 and
    /// then filled by each entry's slotIdx, taking at most maxCount entries. For example, a single
    /// entry for slot 2 leaves every other slot at 0.
    /// </summary>
    public void SetAttribute( List<MyClub.Attribute> lst )
    {
        if ( null == lst )
            return;

        for ( int i = 0; i < attribute.maxCount; ++i )
        {
            attribute.Build( i, 0 );
        }

        for ( int i = 0; i < lst.Count && i < attribute.maxCount; ++i )
        {
            attribute.Build( lst[i].slotIdx, lst[i].tID );
        }
    }

    /// <summary>
    /// Returns null for a slot index at or beyond maxCount.
    /// </summary>
    public MyClub.Attribute GetAttribute( int slotIdx )
    {
        if ( attribute.maxCount <= slotIdx )
            return null;

        return attribute[slotIdx];
    }
}
