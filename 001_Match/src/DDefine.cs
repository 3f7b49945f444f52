/// <summary>
/// 定数クラス
/// </summary>
public class DDefine
{

    /// <summary>
    /// ピッチャがスイングする時間
    /// </summary>
    public static readonly float Pitcher_Delay;
    /// <summary>
    /// パスボールチャレンジ経路に関するキー
    /// </summary>
    public static readonly float Pitcher_CatchTime_Min  = 0.8f;

    /// <summary>
    /// ベースカバーでの動く前の待機時間
    /// </summary>
    public static readonly float Default_Base_Cover_Delay   = 0.1f;

    /// <summary>
    /// 普通の飛球の捕球の時の要求する高さ
    /// </summary>
    public static readonly float NormalFlyCatchHeight   = 180f;
    /// <summary>
    /// 伸ばせる腕の長さ
    /// </summary>
    public static readonly float ArmStretchLength       = 0.9f;
    /// <summary>
    /// 捕球の時の選手の反応時間
    /// </summary>
	public static readonly float CatchReactionTime      = 0.4f;
    /// <summary>
    /// 同じパラメータでの計算順序列（バウンド）
    /// </summary>
    public static readonly float BoundCatchCalcCount    = 9f;

    /// <summary>
    /// マウンドのデフォルト位置から、ベースの位置までの距離
    /// </summary>
    public static readonly float Mound_Dist             = 18.8f;
    /// <summary>
    /// ホームとマウンドの直線上にリレーの位置を決める
    /// </summary>
	public static readonly float Relay_Dist_From_Mound  = 30f;
    /// <summary>
    /// ホームとマウンドの直線上にリレーの位置を決める。
    /// </summary>
	public static readonly float Relay_Dist_From_Catcher= 30f;

    /// <summary>
    /// キャッチベストスピード
    /// </summary>
    public static readonly float Catch_Speed_Best       = 5f;
    /// <summary>
    /// ベースにカバーするベストスピード
    /// </summary>
    public static readonly float Base_Cover_Speed_Best  = 5f;
    /// <summary>
    /// findを対象にしてのスピード
    /// </summary>
	public static readonly float Base_Cover_Speed_Walk  = 2.5f;
    /// <summary>
    /// ゆっくり走るカバースピード
    /// </summary>
	public static readonly float Base_Cover_Speed_Slow  = 3f;

    /// <summary>
    /// 送球の球速
    /// </summary>
    public static readonly float Temp_Throw_Speed_InField = 40f;
    public static readonly float Temp_Throw_Speed_OutField = 30f;
    
    /// <summary>
    /// タッチの前に向きを再チェックする時間
    /// </summary>
    public static readonly float Stand_Turn_Recheck_Time    = 0.1f;
    /// <summary>
    /// タッチの前に向きを再チェックを行う間隔
    /// </summary>
    public static readonly float Stand_Turn_Restart_Time    = 2f;
    /// <summary>
    /// タッチの前に向きを再チェックしてから、回転を実行するまでの時間
    /// </summary>
    public static readonly float Stand_Turn_Rotate_StartTime= 0.1f;
    /// <summary>
    /// 回転を計算する時間
    /// </summary>
    public static readonly float Stand_Turn_Rotate_Duration = 0.5f;

    /// <summary>
    /// 最小限キャッチの時間
    /// </summary>
    public static readonly float Minimum_Catch_Delay    = 0.4f;
    /// <summary>
    /// １タッチ(ベースターンを含み）捕球してから送球するまでの時間
    /// </summary>
	public static readonly float Throw_Catch_Delay      = 0.1f;
    /// <summary>
    /// １タッチ(ベースターンを含み）して歩数が２の倍が必要になる時間
    /// </summary>
    public static readonly float Throw_Catch_Motion_Time= 0.4f;
    /// <summary>
    /// キャッチしてから送球まで、シェイプチェンジが実行されるまで時間。
    /// （ボールを扱う時間）
    /// </summary>
	public static readonly float General_Throw_Time     = 0.7f;
    /// <summary>
    /// トスをする時間
    /// </summary>
	public static readonly float Toss_Motion_Time       = 0.3f;

    /// <summary>
    /// アウトタッチするためのタイロンのボールキャッチしてから、踏む時間、
    /// </summary>
	public static readonly float Default_Tag_Ready_Time = 0.45f;
    /// <summary>
    /// アウトタッチするための自操作、キャッチしてから、踏み時間、（ルートが補正される場合はタイムが違う可能性がある)
    /// </summary>
    public static readonly float Default_Tag_Action_Time = 0.8f;
    /// <summary>
    /// アウトタッチしていて中たりの判定マージ
    /// </summary>
    public static readonly float Default_Tag_Judge_Margin = 0.1f;
    /// <summary>
    /// 人工知能で最適な送球ルートが探索できない場合の強制送球の開始時間
    /// </summary>
    public static readonly float Hold_Throw_Sample = 0.45f;
    /// <summary>
    /// 人工知能で最適な送球ルートと時間を探索できない場合、捕球から、送球までの時間。
    /// </summary>
    public static readonly float Hold_Throw_ReadyTime = 0.5f;

    /// <summary>
    /// ベースコールに使われる向き変更の時間
    /// </summary>
    public static readonly float Default_Rotation_Time  = 0.5f;
    /// <summary>
    /// 現時点では、使われません。
    /// </summary>
    public static readonly float Fast_Rotation_Time     = 0.2f;

    /// <summary>
    /// バックアップする時はランナーポジションを歩いて、0.3秒後送球
    /// </summary>
    public static readonly float Base_Reach_Stop_Time   = 0.3f;
    /// <summary>
    /// ほぼ停止状態から走る時間
    /// </summary>
    public static readonly float Ground_Arrive_Stop_Time= 0.1f;

    /// <summary>
    /// アウトタッチするとき、判定する範囲はベースの中心から0.5メートルのマージナルがある
    /// </summary>
    public static readonly float Defense_Tight_Margin   = 0.5f;

    /// <summary>
    /// 何秒ごとに、DBaseCatchIdleManagerを更新するかを決める
    /// </summary>
    public static readonly float Idle_Check_Time        = 0.1f;
    /// <summary>
    /// 捕球の時に、首を追跡する重さを調整する
    /// </summary>
    public static readonly float Catch_LookAt_Weight    = 1f;

    /// <summary>
    /// トスをすることが許す最大距離
    /// </summary>
    public static readonly float Toss_Distance          = 7f;
    /// <summary>
    /// トスのを投げる時間が想定する範囲
    /// </summary>
    public static readonly float Toss_ThrowTime_Min     = 0.3f;
    public static readonly float Toss_ThrowTime_Max     = 0.5f;

    /// <summary>
    /// ボールを２塁に送球することに時間
    /// </summary>
    public static readonly float Base_Step_Action_Time  = 0.3f;
    /// <summary>
    /// ボールをキャッチして、からボールを２塁に送球することに時の遅いた時間（リード遅れの為）
    /// </summary>
    public static readonly float Base_Step_Delay_Time   = 1.0f;

    /// <summary>
    /// 最小投げ距離
    /// </summary>
    public static readonly float Min_Throw_Dist         = 2f;

    public static readonly float WalkSpeed = 1.2f;

    public static readonly float Infielder_Backup_Max_Dist  = 40f;

    /// <summary>
    /// 簡易捕球モードの条件と値
    /// </summary>
    public static readonly float Easy_High_Fly_Remain_Time = 1.5f;
    public static readonly float Easy_High_Fly_Height = 1.5f;
    public static readonly float Easy_Catch_Motion_Dist_Standard = 0.8f;
    public static readonly float Easy_Catch_Motion_Time_Standard = 0.6f;
    public static readonly float Easy_Catch_Speed_Standard = 5f;
    public static readonly float Dynamic_Catch_Motion_Dist_Standard = 2f;
    public static readonly float Dynamic_Catch_Motion_Time_Standard = 0.75f;

    /// <summary>
    /// キャッチ選択のハイトルール用
    /// </summary>
    public static readonly float Low_Catch_Height = 75f;           // 75cmはよく使われそうなので、ポップとハイで hit の高さが微妙に変わるようにした。
    public static readonly float Waist_Hight_Catch_Height = 150f;   // 腰の高さ
    public static readonly float Height_High_Catch_Height = 225f;   // 225cmくらいからが、ハイ

    // 低弾の閾値
    public static readonly float Linedrive_Dist = 1f;
    public static readonly float Linedrive_Time = 1.5f;

    // 短時間で送球が為に、グランド上に転がるだけのボール/2バウンドキャッチの距離
    public static readonly float Throw_Tough_Dist = 40f;
    public static readonly float Throw_Tough_Max_Dist = 70f;    // これよりも遠い時はフルスピード
    public static readonly float Throw_OneBound_BoundPos = 0.05f;
    public static readonly float Throw_OneBound_BoundPos2 = 0.15f;
    // 二塁手の捕球と送球のペアを促進するフィルタリングのパラメータ
    public static readonly float Long_Hit_Dist_From_Base2 = 55f;
    public static readonly float Long_Fly_Dist = 75f;

    // ボールバウンドの弾みやすくする為の補正の低い方
    public static readonly float Ball_Bounce_Correction_Max = 0.95f;

    public static readonly float OneBound_Probability = 30f;
    public static readonly float OneBound_Max_Probability = 100f;

    // ターンの時の時のタッチ判定の距離
    public static readonly float Default_Tag_Dist = 0.5f;

    /// <summary>
    /// このくらい距離を走ると、コンディション(HSの)により、転げる程度に減速する
    /// </summary>
    public static readonly float Full_Speed_Reach_Dist = 10f;

    /// <summary>
    /// ランナーの走塁ターンの開始時間（この後に向きを回転し、少しずつ悪あ直線で走る、残りはやくしんコライダーの直径)
    /// </summary>
    public static readonly float Run_Rotate_Delay   = 0.2f;
    /// <summary>
    /// ランナーの走塁ターンの時間（この後に向きを回転し、少しずつ悪あ直線で走る)
    /// </summary>
    public static readonly float Run_Rotate_Duration = 0.4f;

    /// <summary>
    /// 全力処理判定の時に、ボールが地面から最大どのくらい上の場合に判定する
    /// </summary>
    public static readonly float Hustle_Ball_Height_Max     = 3f;
    /// <summary>
    /// 全力処理判定の時に、対象の守備選手から、両サイドのベースの2d距離こえるならば、不利にはならない
    /// </summary>
    public static readonly float Hustle_Ball_Distance_Max   = 5f;

    /// <summary>
    /// ゴールフェンスにボールをヒットしたときランナーの追加移動値
    /// </summary>
    public static readonly float FencePlayMinDistForce      = 1f;
    public static readonly float FencePlayMaxDistForce      = 4f;

    /// <summary>
    /// ゴールフェンスにボールを当てたときランナーの移動距離
    /// </summary>
    public static readonly float FencePlayMinDist           = 3f;
    public static readonly float FencePlayMaxDist           = 10f;

    /// <summary>
    /// ゴールフェンスにボールを当てたときランナーの移動の最大待ち時間
    /// </summary>
    public static readonly float FenceHitDelay              = 1.5f;

    /// <summary>
    /// 1Bに止まったとき、ノーアウトOR1アウトの時、2Bをねらう開始時間
    /// </summary>
    public static readonly float Yield1BTo2BTime            = 3f;

    /// <summary>
    /// ジャストのタイミングで捕球しそうになる距離
    /// </summary>
    public static readonly float LineDriveDist              = 1.5f;
    /// <summary>
    /// ジャストのタイミングで捕球しそうになる最初の時間
    /// </summary>
    public static readonly float LineDriveMinTime           = 0.25f;
    /// <summary>
    /// ジャストのタイミングで捕球しそうになるアクションが最大実行の時間
    /// </summary>
    public static readonly float LineDriveMaxTime           = 1.5f;
    
    // ベースランナーの接近で見る野手に対して近づく秒数を増やす。
    // 0だと近づいたような演出が出ませんが、0.5秒余分に近づくようになります。
    public static readonly float Approching_Base_Time       = 0.5f;

    public static readonly float WaitCatchCheckMaxTime      = 2.5f;
    public static readonly float WaitCatchCheckMaxTime_DoublePlay = 2f;
}
