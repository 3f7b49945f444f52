using UnityEngine;

namespace Match
{
    /// <summary>
    /// 해당 팀의 수비 포메이션 데이터 -> 쇼케이스를 제외하면 게임종료까지 계속 유지되는 굉장히 중요한 데이터입니다.
    /// 최초 셋팅시에는 formationTID, adjustFormTID 모두 0입니다.
    /// </summary>
    public class DefenseFormationData
    {
        public DefenseFormationData()
        {

        }

        /// <summary>
        /// 공수교대시 선수에게 지급되는 DefaultFormation - 변경 불가
        /// </summary>
        public int formationTID { get; set; }

        /// <summary>
        /// 사용자 조작 수비 기초 포메이션 ID - 기존에 0이었던 아이디에서 변경이 될 경우 사용자가 임의로 포메이션을 조정하였음을 알려주며, 팀포메이션이 변경될 때 참조해야 합니다.
        /// </summary>
        public int adjustFormTID { get; set; }

        public void Reset()
        {
            formationTID = 0;
            adjustFormTID = 0;
        }
    }
}
