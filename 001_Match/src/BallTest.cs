/*
 * Runs a pitch preview: Start builds match data and loads pitch rows, SetBall copies one row into
 * the start, end, drift and angle fields, and Init resets the clock and derives the flight time.
 * FixedUpdate then advances the clock and places the ball at FindPosition until the flight time is
 * reached. Update handles the restart, camera and pitch-cycling keys. OnDrawGizmos samples the
 * same FindPosition, so the drawn line and the moving ball share one formula.
 */
using UnityEngine;
using System.Collections.Generic;
using Match;


public class BallTest : MonoBehaviour
{
    /// <summary>
    /// Set by Start to the match it builds; gameCamera and ballMgr read through it.
    /// </summary>
    public static GameManager gameMgr { private get; set; }
    private Match.GameCamera gameCamera { get { return gameMgr.gameCamera; } }
    private BallManager ballMgr { get { return gameMgr.ballMgr; } }

    public GameObject objBall;
    
    public float curTime;

    public float beginAngle;
    Vector3     realDir;

    public float beginSpeed = 150;
    public float endSpeed = 135;
    public float playTime = 1;
    public float pitchSpeedMult = 1;
    public Vector3 beginPosition = new Vector3(-1, 1.8f, 18.44f);
    public Vector3 endPosition = new Vector3(0, 1f, 0);

    public float beginRPS = 40;
    public float endRPS = 35;
    public Vector3 moveDirection = Vector3.down;
    public float movement = 0.1f;

    /// <summary>
    /// 101 samples subtracted from the height in FindPosition, indexed by a hundredths value and
    /// linearly interpolated between neighbours.
    /// </summary>
    float []  fall =
    {
        0.000000f, 0.000000f, 0.000980f, 0.002936f, 0.005849f, 
        0.009693f, 0.014429f, 0.020012f, 0.026390f, 0.033507f, 
        0.041302f, 0.049716f, 0.058688f, 0.068162f, 0.078082f, 
        0.088395f, 0.099056f, 0.110020f, 0.121248f, 0.132706f, 
        0.144362f, 0.156190f, 0.168164f, 0.180265f, 0.192473f, 
        0.204775f, 0.217155f, 0.229602f, 0.242107f, 0.254661f, 
        0.267257f, 0.279887f, 0.292548f, 0.305234f, 0.317942f, 
        0.330668f, 0.343410f, 0.356165f, 0.368931f, 0.381707f, 
        0.394490f, 0.407281f, 0.420077f, 0.432878f, 0.445684f, 
        0.458493f, 0.471305f, 0.484119f, 0.496935f, 0.509754f, 
        0.522574f, 0.535395f, 0.548217f, 0.561040f, 0.573864f, 
        0.586689f, 0.599514f, 0.612340f, 0.625166f, 0.637992f, 
        0.650819f, 0.663646f, 0.676473f, 0.689300f, 0.702128f, 
        0.714955f, 0.727783f, 0.740610f, 0.753438f, 0.766266f, 
        0.779094f, 0.791922f, 0.804750f, 0.817578f, 0.830406f, 
        0.843234f, 0.856062f, 0.868890f, 0.881718f, 0.894546f, 
        0.907374f, 0.920202f, 0.933030f, 0.945858f, 0.958686f, 
        0.971514f, 0.984342f, 0.997170f, 1.009998f, 1.022826f, 
        1.035654f, 1.048482f, 1.061310f, 1.074138f, 1.086966f, 
        1.099794f, 1.112622f, 1.125450f, 1.138278f, 1.151106f, 
        1.163934f 
    };

    // Use this for initialization
    void Start()
    {

        AppTables.Initialize();
        DataManager dataMgr = new Match.DataManager(GameMode.Editor);
        dataMgr.Initialize();

        for (int i = 0; i < 2; i++)
        {
            // Builds teams from lineup IDs 201801 and 201802, using the loop index as the field
            // side; the final flag is true only for the first team.
            List<QuickMatchTeamLineupData> listData = QuickMatchTeamLineupTBL.GetData(201801 + i);
            global::TeamFactory.BuildQuickMatchTeam(dataMgr, listData[0].teamTID, (FieldType)i, listData[0].teamTID, 0, null, 0, 0, i != 0 ? false : true);
        }

        Match.Instance.Initialize(dataMgr, null, false);
        gameMgr = Match.Instance.gameMgr;

        dataTBL = new BallTestDataTBL();
        dataTBL.Initialize();




        SetBall(ballIndex);

        Init();
    }

    void Init()
    {   
        ballMgr.SetBallType(BallType.ThrowBall);

        // Divides 19.44 by the mean of the two speeds converted from km/h to m/s; with 150 and 135
        // the mean is 39.58, giving about 0.491, then scaled by pitchSpeedMult.
        playTime = (19.44f / ( (beginSpeed + endSpeed) * 1000 / 3600 * 0.5f ) ) * pitchSpeedMult;
        curTime = 0;

        objBall.transform.position = beginPosition;
    }

    BallTestDataTBL dataTBL = null;
    int ballIndex = 0;
    void SetBall(int no)
    {
        BallTestData data = dataTBL.GetData(no);
        // An index past either end returns null, so selection falls back to row 0, which makes W
        // wrap around; an empty table pauses the editor and keeps the old fields.
        if (data == null)
        {
            ballIndex = 0;
            data = dataTBL.GetData(0);
            if(data == null)
            {
                Debug.Break();
                return;
            }
        }

        FPSDisplay.targetname = (data.name);

        beginPosition.x = data.beginX;
        beginPosition.y = data.beginY;
        beginPosition.z = data.beginZ;

        endPosition.x = data.endX;
        endPosition.y = data.endY;
        endPosition.z = data.endZ;

        moveDirection.x = data.moveX;
        moveDirection.y = data.moveY;

        // A value of zero or less disables the arc term in FindPosition.
        beginAngle = data.angle * Mathf.Deg2Rad;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            Init();
            return;
        }        

        if (Input.GetKeyDown(KeyCode.Z))
        {
            gameCamera.ActiveCamera(CameraType.Batter_View_02);
            return;
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            gameCamera.ActiveCamera(CameraType.Pitcher_View_01);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Below 1 the index jumps to the count, so the decrement lands on the last row.
            if (ballIndex < 1)
            {
                ballIndex = dataTBL.GetDataCount();
            }

            SetBall(--ballIndex);
            Init();
            return;
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            SetBall(++ballIndex);
            Init();
            return;
        }
    }

    void FixedUpdate()
    {
        if (curTime < playTime)
        {
            UpdateBall();
        }
    }

    void UpdateBall()
    {
        // The clamp makes the last step land exactly on playTime, so the ball ends at
        // FindPosition(playTime).
        curTime += Time.deltaTime;

        if (playTime < curTime)
            curTime = playTime;

        float ratio = MatchUtility.Ratio(0, playTime, curTime);
        movement = Mathf.Lerp(beginRPS, endRPS, ratio) * 0.01f;
        realDir = moveDirection;

        
        objBall.transform.position = FindPosition(curTime);

        FPSDisplay.ballPos.x = objBall.transform.position.x;
        FPSDisplay.ballPos.y = objBall.transform.position.y;
        FPSDisplay.ballPos.z = objBall.transform.position.z;
    }

    Vector3 FindPosition(float time)
    {
        float ratio = MatchUtility.Ratio(0, playTime, time);
        float _speed = Mathf.Lerp(beginSpeed, endSpeed, ratio);

        // Both distances average the start speed with a later speed, so dist/totaldist runs from 0
        // at the start to 1 at playTime.
        float dist = (beginSpeed + _speed) * 0.5f * 1000 / 3600 * time;
        float totaldist = (beginSpeed + endSpeed) * 0.5f * 1000 / 3600 * playTime;

        Vector3 dir = (endPosition - beginPosition) * dist / totaldist;
        
        // dir.z/dist equals the z extent over totaldist, so t2 grows linearly with time and t is
        // its final value; with the defaults, 18.44/19.44 gives t near 0.466. Both are forced to 0
        // at time 0, where dist is 0.
        float t = time > 0 ? Mathf.Abs(playTime * (dir.z / dist)) : 0;
        float t2 = time > 0 ? Mathf.Abs(time * (dir.z / dist)) : 0;
        float t3 = t2 * 100;
        int index = (int)t3;


        // index+1 must stay within the 101 entries, so t2 must remain below 1; t2 = 0.123 reads
        // between fall[12] and fall[13] with weight 0.3.
        float flo = Mathf.Lerp(fall[index], fall[index+1], t3 - index);
        dir.y -= flo;




        // Adds a projectile arc from the launch speed, with 4.905 as half of 9.81, evaluated at
        // t2.
        if (beginAngle > 0)
        {
            float _XMULT = Mathf.Sin(beginAngle) * beginSpeed;
            float _HT = _XMULT / 9.81f;    
            float _z = _XMULT * t2 - 4.905f * t2 * t2;

            dir.y += _z;
        }


        // The current drop over the drop at the final t grows this offset toward the full realDir
        // by the end; this local shadows the movement field.
        Vector3 movement = fall[(int)(t * 100.0f)] > 0 ? flo / fall[(int)(t * 100.0f)] * realDir : Vector3.zero;
        dir = dir + movement;



        return beginPosition + dir;
    }


    


    float GetZeroTime()
    {
        return 0;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        Vector3 prePos = FindPosition(0);
        Vector3 curPos = Vector3.zero;
        for (float time = 0; time < playTime; time += 0.01f)
        {
            curPos = FindPosition(time);
            Gizmos.DrawLine(prePos, curPos);
            prePos = curPos;
        }
        
    }
}
