using UnityEngine;

namespace Match
{
    /// <summary>
    /// 수비변경이 일어나는 점수판의 변경사항을 담고 있는 구조체
    /// 변경 타입에 차이가 있어서 상황에 따라 다른 아이콘이 보이게 됨 (날아가는 라인 포함)
    /// </summary>
    public class ChangeViewData
    {
        public ChangeViewData(Player _in, Player _out, ChangeType _type)
        {
            inPlayer = _in;
            outPlayer = _out;
            changeType = _type;
        }

        public Player inPlayer { get; set; }
        public Player outPlayer { get; set; }
        public ChangeType changeType { get; set; }

        /// <summary>
        /// 수비 변경시 정렬을 위한 comparer, 투수 -> 선수 교체 -> 그 외 순서
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static int SortDefense(ChangeViewData left, ChangeViewData right)
        {
            return DefenseRank(left).CompareTo(DefenseRank(right));
        }

        private static int DefenseRank(ChangeViewData data)
        {
            if (data.inPlayer.playerRole == E_PLAYER_POSITION.ePP_P)
                return 0;
            if (data.changeType == ChangeType.PlayerChange)
                return 1;
            return 2;
        }

        /// <summary>
        /// 공격변경시 정렬을 위한 comparer
        /// 타자로 들어오는 선수를 앞에 둠
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static int SortAttack(ChangeViewData left, ChangeViewData right)
        {

            int leftRank = left.inPlayer.playerRole == E_PLAYER_POSITION.ePP_BATTER ? 0 : 1;
            int rightRank = right.inPlayer.playerRole == E_PLAYER_POSITION.ePP_BATTER ? 0 : 1;
            return leftRank.CompareTo(rightRank);
        }

        public enum ChangeType
        {
            None,
            PlayerChange, // 따라가는 선이 회색 + 마침
            PositionChange // 따라가는 선이 흰색 + x 사인
        }
    }
}
