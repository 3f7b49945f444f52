public enum SimulationTurnResult
{
    _NONE,

    _CHANGE_PITCHER,    // 투수 교체 (위기 상황/ 퀵피치/ 연속/ 라운드끝)
    _NEXT_BATTER,       // 다음 타자에게 넘어감

    _STEAL_BASE,        // 도루
    _SCORE,             // 득점

    _INNING_CHANGE,     // 이닝 변경
    _GAME_END,          // 게임 종료,
    _HIGHLIGHT
}
