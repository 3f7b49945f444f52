/*
 * Pairs a player with a lineup position and a slot index. The DH flag is exposed as byte 1 or 0,
 * and cardUID is 0 when there is no player.
 */
using UnityEngine;

public class OptimizerData
{
    //데이터
    public PlayerBase playerBase { get; private set;}
    public PlayerPosition position { get; private set;}
    public int lineupIndex {get; set;}
    public bool isDH {get; set;}

    public byte btDH {
        get { return isDH ? (byte)1 : (byte)0; }
    }
    public int cardUID {
        get { return null == playerBase ? 0 : playerBase.cardUID; }
    } 
    
    /// <summary>
    /// This constructor leaves lineupIndex at 0.
    /// </summary>
    public OptimizerData(PlayerBase playerBase, PlayerPosition position){
        this.playerBase = playerBase;
        this.position = position;
        this.lineupIndex = 0;
    }

    public OptimizerData(PlayerBase playerBase, PlayerPosition position, int lineupIndex){
        this.playerBase = playerBase;
        this.position = position;
        this.lineupIndex = lineupIndex;
    }
}
