public enum runner_blend                  //11.06 : blend Corr. 도 필요함.
{
    fAccelBlend = 0,                      // 가속
    fDirectionBlend,                      // 방향
    fHitBlendX,                           // 짧은 타구, 긴 타구, land 또는 fly에 따른 X축 값
    fHitBlendY,                           // fHitBlendX에 따른 Y축 범위 값
    total
}
