public enum atk_runner
{
                           // RunDir 이동모드 결정, RunStep 상태 결정 어떤run.fRunMixing을 인지하고 몇초마다 변경을 줄것인가? 기존 방법 tuneTime을 리스트로 늘린것 
    tRunnerEvent = 0,       // Set, setset, RS_wait_result_stop
    bLead,                  // fSetRead, ClickUI_Remote
    fAccelBlend,            // 가속
    fDirectionBlend,        // 방향
    nRunStep,               // ㅏfrm RSt : RS_cast_run, RS_run
    nRunnerValue,
    nRunnerEventValue,      // GP : 타석 결과에 판정(Goint)에 따른 Value입력 (CheckAfterEvent이후에) - [return될 위치, 0:못한경우 - 1:Right]
                            // Lead Event(리드라 마우스떼어서 트리거된 경우만)해당, 나머지는 예정
    nEndType,               // Current_TF_runnerEventValue의 끝(Back) 대표 값 도출
                            // GP : LeadReturnEnd, TriggerBranch시 0 또는 1 (잡히면 0, 아니면 1) run_judge의 결과와 1:1대응
    total
}
