public enum res_model
{
    player = 0,     // player 객체 내의 본만 존재하는 곳(fbx등으로 추가되어야 함), 시뮬레이션 판정 등 모든 로직에 사용되는 모델
    judge_ch,       // judge_ch프리팹에 grp(group에 의해 가까운 카메라만 보이는 상태로 전환) - 판정 이펙트
    judge,          // judge 프리팹에 grp에 의해 가까운 카메라만 보이는 상태로 전환) - 판정 이펙트
    shadow,         // projector
    total,
}
