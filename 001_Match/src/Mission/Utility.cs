/*
 * Static helpers for mission screens. They load the mission sprite atlas and format growth mission
 * number and name strings from a table row or a GrowthBase. They also inspect the MissionManager
 * singleton's growth missions to find whether all are finished and which season is still in
 * progress. "Finished" here means the reward was received, which is stricter than being cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using Manage;

namespace Mission
{
    public static class Utility
    {
        public static SpriteAtlas GetMissionAtlas()
        {
            return Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>( RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "Mission" );
        }

        // 넘버, 제목 스트링
        public static string GetGrowthNoString( MissionGrowData data )
        {
            // Formats the mission's orderBy through Manage.Utility.GetStringFormat.
            return Manage.Utility.GetStringFormat( 990859, data.orderBy );
        }
        public static string GetGrowthNameString( MissionGrowData data )
        {
            // Formats the mission's titleID string with its required count as the argument.
            return Manage.Utility.GetStringFormat( data.titleID, data.count );
        }
        /// <summary>
        /// Gives the same two strings as GetGrowthNoString and GetGrowthNameString in one call.
        /// </summary>
        public static void GetGrowthString( MissionGrowData data, out string no, out string name )
        {
            no      = Manage.Utility.GetStringFormat( 990859, data.orderBy );
            name    = Manage.Utility.GetStringFormat( data.titleID, data.count );
        }
        /// <summary>
        /// The GrowthBase overloads forward to the table-row versions through data.mission.
        /// </summary>
        public static string GetGrowthNoString( GrowthBase data )
        {
            return GetGrowthNoString( data.mission );
        }
        public static string GetGrowthNameString( GrowthBase data )
        {
            return GetGrowthNameString( data.mission );
        }
        public static void GetGrowthString( GrowthBase data, out string no, out string name )
        {
           GetGrowthString( data.mission, out no, out name );
        }

        /// <summary>
        /// True when the manager has no growth object, when no seasons are loaded, or when every
        /// mission in every season has its reward received.
        /// </summary>
        public static bool IsAllClearGrowthMission()
        {
            var growthMission = Singleton<MissionManager>.Inst.growthMission;
            if ( null == growthMission )
                return true;

            foreach ( var mission in growthMission.dicMissions )
            {
                for ( int i = 0; i < mission.Value.Count; ++i )
                {
                    var node = mission.Value[i];

                    if ( false == node.isReceiveReward )
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the stored list, not a copy, of the first season met while enumerating the
        /// dictionary that still has a mission without a received reward, and sets seasonTID to its
        /// key. Dictionary does not define its enumeration order. When no such season exists,
        /// seasonTID is 0 and the result is null.
        /// </summary>
        public static List<GrowthBase> FindProceedingGrowthMissionSeason( out int seasonTID )
        {
            seasonTID = 0;

            var growthMission = Singleton<MissionManager>.Inst.growthMission;
            if ( null == growthMission )
                return null;

            foreach ( var mission in growthMission.dicMissions )
            {
                for ( int i = 0; i < mission.Value.Count; ++i )
                {
                    var node = mission.Value[i];

                    if ( false == node.isReceiveReward )
                    {
                        seasonTID = mission.Key;
                        return mission.Value;
                    }
                }
            }

            return null;
        }
    }
}
