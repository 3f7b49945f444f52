public enum SimulationRunnerInfo               // 주루 정보
{
    _NB_RUNNER,   // 주루 없음
    _1B_RUNNER,   // 1루 주루 중
    _2B_RUNNER,   // 2루 주루 중
    _3B_RUNNER,   // 3루 주루 중
    _12B_RUNNER,  // 1,2루 주루 중
    _23B_RUNNER,  // 2,3루 주루 중
    _13B_RUNNER,  // 1,3루 주루 중
    _AB_RUNNER    // 만루
}
