/*
 * Keeps one ball object in the scene and moves it through a set of states. Initialize finds the
 * ball and its child parts once. SetBallType reparents the ball and turns its trail, shadow,
 * landing marker and scale on or off for each state. The Make and BuildSplinePoint methods launch
 * the ball. Pitches follow a spline and are moved by UpdateBallLocation, while hit and thrown
 * balls go to BallPhysics, which FixedUpdate steps each tick. Initialize must succeed before any
 * other call, because every member assumes the ball was found.
 */
using UnityEngine;

public class BallManager
{
	public Match.GameManager gameMgr;
	
	public GameObject ballObject { get; private set; }
	public GameObject ballShadow { get; private set; }
	public Animation ballAnimation { get; private set; }
	public BallPhysics ballPhysics { get; private set; }
	public BallType ballType { get; private set; }

	private GameObject ballIndicator { get; set; }
	public GameObject ballTrail { get; private set; }

	private SplineData splineData { get; set; }
	public Spline splineBall { get; private set; }

	public Vector2 splineZeroPos { get; private set; }

	/// <summary>
	/// Fraction of the pitch spline covered so far. BuildSplinePoint resets it to 0, and once it
	/// reaches 1 the ball stops moving.
	/// </summary>
	public float pitchRatio { get; private set; }

    public float throwDistance { get; private set; }

    /// <summary>
    /// Set only by CatchTheBall. Every SetBallType call clears it.
    /// </summary>
    public Transform catchPlayerTransfrom { get; private set; }



    /// <summary>
    /// The ball's parent when the scene loads, captured once so that SetBallType can return the
    /// ball to it after a catch.
    /// </summary>
    GameObject ballParent;
    private int curTrail = 0;
    /// <summary>
    /// Action time after which a thrown ball is hidden. Any value of 0 or less turns this off, and
    /// both throw methods set it to -1 until SetDestroyTime is called.
    /// </summary>
    private float DestroyTime;

    public BallManager(Match.GameManager gm)
    {
        this.gameMgr = gm;
    }


    public void Initialize()
    {
        // If the ball is not found, this returns early and leaves every field null, so the later
        // members would fail.
        this.ballObject = GameObject.Find("BaseBall");
        if (this.ballObject == null)
        {
            return;
        }

        if(this.ballObject.transform.parent != null)
        {
            ballParent = ballObject.transform.parent.gameObject;
        }

        this.ballTrail = this.ballObject.transform.Find("Eff_Trail_1").gameObject;
		this.ballTrail.SetActive(false);

        this.ballShadow = this.ballObject.transform.Find("SHProjector").gameObject;
        this.ballAnimation = this.ballObject.transform.GetComponentInChildren<Animation>();
        this.ballIndicator = this.ballObject.transform.Find("BallPos").gameObject;
        this.ballPhysics = this.ballObject.GetComponent<BallPhysics>();
        this.ballPhysics.Initialize();
        this.ballPhysics.SetReportFunction(this.gameMgr.OnBallReport);
        // Starts hidden, parented back to the original parent, with unit scale.
        SetBallType(BallType.None, null);

        this.splineData = new SplineData();
        this.splineData.Initialize();
        this.splineBall = new Spline();

        this.throwDistance = DefaultCommonTBL.GetData(DefaultCommonData.Pitching_Distance);
    }

    /// <summary>
    /// Runs once per frame for the two physics-driven states. For a hit ball, the landing marker is
    /// moved only after the live time reaches the action time and while the marker is still shown.
    /// On impact the marker is hidden, so later frames skip it.
    /// </summary>
    public void Update()
    {
        if (this.ballType == BallType.HitBall)
        {
            if (this.ballPhysics.GetLiveTime() >= this.ballPhysics.GetActionTime() && this.ballIndicator.activeSelf)
            {
                if (!this.ballPhysics.IsImpacted())
                {
                    UpdateBallIndicator();
                }
                else
                {
                    this.ballIndicator.SetActive(false);
                }
            }
        }
        if(this.ballType == BallType.ThrowBall)
        {
            if(this.DestroyTime > 0 && this.ballPhysics.GetActionTime() > DestroyTime)
            {
                DestroyBall();
            }
        }
    }

    /// <summary>
    /// Steps the physics on every tick in every state. Outside flight states, BallPhysics decides
    /// whether anything moves.
    /// </summary>
    public void FixedUpdate(float deltaTime)
    {
        if (this.ballPhysics != null)
        {
            this.ballPhysics.UpdatePosition(deltaTime);
        }
    }

    public void DestroyBall()
    {
        SetBallType(BallType.None);
    }

    /// <summary>
    /// The time is divided by ballSpeed, so ballSpeed works as the pitch duration. For example, a
    /// time of 0.3 with a ballSpeed of 0.6 gives a ratio of 0.5, halfway along the spline.
    /// </summary>
    public void UpdateBallLocation(float time, float ballSpeed)
    {
        if (this.ballType != BallType.PitchBall)
        {
            return;
        }

        // Once a frame has pushed the ratio to 1 or more, later calls return here, and the ball
        // stays where that frame put it.
        if(this.pitchRatio >= 1.0f)
        {
            return;
        }


        this.pitchRatio = time / ballSpeed;

        Vector3 ballPos = this.splineBall.FindPosition(this.pitchRatio);

        this.ballObject.transform.position = ballPos;
    }

    /// <summary>
    /// Keeps the marker at a fixed height of 5 under the ball and grows it with the ball's height,
    /// capped at 50. For example, a height of 25 gives 0.5 + 7.5 × 0.5 = 4.25. Mathf.Lerp clamps
    /// its factor, so heights of 0 or less give 0.5.
    /// </summary>
    private void UpdateBallIndicator()
    {
        Vector3 pos = this.ballObject.transform.position;

        if (pos.y > 50.0f)
        {
            pos.y = 50.0f;
        }

        this.ballIndicator.GetComponent<Projector>().orthographicSize = Mathf.Lerp(0.5f, 8.0f, pos.y / 50.0f);

        pos.y = 5.0f;
        this.ballIndicator.transform.position = pos;
    }

    public void Reset()
    {
        SetBallType(BallType.None, null);

        // The position is set after SetBallType, because reparenting under ballParent resets the
        // local position to zero.
        this.ballObject.transform.position = Vector3.zero;        
        this.ballPhysics.Initialize();
    }

    public void ResetPhysics()
    {
        this.ballPhysics.Initialize();
    }

    public void SetThrowDistance(float dist)
    {
        this.throwDistance = dist;
        // The throw ratio is the distance divided by the configured throw distance. A distance
        // equal to the configured value gives 1.
        this.splineBall.SetThrowRatio(this.throwDistance / GameConfigTBL.GetData(GameConfigType.ThrowDistance));
    }

    public Vector3 GetBallPos()
    {
        return this.ballObject.transform.position;
    }

    /// <summary>
    /// When parent is null, the ball goes back to ballParent. Because SetParent resets the scale to
    /// one first, the multipliers below give an exact 1.2 or 1.3 and do not add up over repeated
    /// calls.
    /// </summary>
    public void SetBallType(BallType type, GameObject parent = null)
    {
        this.ballType = type;
        catchPlayerTransfrom = null;

        if (parent == null)
        {
            SetParent(ballParent);
        }
        else
        {
            SetParent(parent);
        }

        switch (type)
        {
            case BallType.PitchBall:
                {
                    this.ballTrail.SetActive(false);
                    this.ballObject.SetActive(true);
					this.ballShadow.SetActive(true);
                    this.ballIndicator.SetActive(false);
                    this.ballAnimation.Play();
                    this.ballObject.transform.localScale *= 1.2f;
                    break;
                }
            case BallType.ThrowBall:
                {
                    this.ballTrail.SetActive(true);
                    this.ballObject.SetActive(true);
					this.ballShadow.SetActive(true);
                    this.ballIndicator.SetActive(false);
                    this.ballAnimation.Play();
                    this.ballObject.transform.localScale *= 1.3f;
                    break;
                }
            case BallType.DirectionThrowBall:
                {
                    this.ballTrail.SetActive(false);
                    this.ballObject.SetActive(true);
                    this.ballShadow.SetActive(true);
                    this.ballIndicator.SetActive(false);
                    this.ballAnimation.Play();
                    break;
                }
			case BallType.HitBall:
                {
                    this.ballTrail.SetActive(true);
                    this.ballObject.SetActive(true);
					this.ballShadow.SetActive(true);
                    this.ballIndicator.SetActive(true);
                    this.ballAnimation.Play();
                    this.ballObject.transform.localScale *= 1.3f;
                    break;
                }
            // Reinitializing the physics stops the ball's flight while it is held, and stopping
            // the animation keeps it still in the catcher's hold.
            case BallType.CatchBall:
                {
                    this.ballTrail.SetActive(false);
                    this.ballPhysics.Initialize();
                    this.ballObject.SetActive(true);
					this.ballShadow.SetActive(false);
                    this.ballIndicator.SetActive(false);
                    this.ballAnimation.Stop();

                    break;
                }
            // Here the shadow keeps whatever state it had before, and the physics is not reset.
            case BallType.None:
                {
                    this.ballTrail.SetActive(false);
                    this.ballObject.SetActive(false);
                    this.ballIndicator.SetActive(false);
                    break;
                }
        }
    }

    public void OnHit(Vector3 hitPos)
    {
        // The state is set first, because SetParent would overwrite the local position given after
        // it.
        SetBallType(BallType.HitBall);
        this.ballObject.transform.position = hitPos;
    }

    public void MakeHitBall(Vector3 Pos, float LHValue, float LRValue, float hitForce, bool bSlice = false, float fSliceAngle = 0.0f, float fSlicePoint = 0.0f) 
	{
        this.ballPhysics.NEW_AIR_RESIST = true;
        this.ballPhysics.Initialize();
        this.ballPhysics.SetLRDegree(LRValue);
        this.ballPhysics.SetRotation(Quaternion.Euler(0.0f, LRValue, 0.0f));
        this.ballPhysics.SetMass(0.145f);
        this.ballPhysics.SetLHDegree(LHValue);
        this.ballPhysics.SetStartPos(Pos);
        this.ballPhysics.SetSlice(bSlice, fSliceAngle, fSlicePoint);

        // If AddForce rejects the launch, the vertical angle rises by one degree per try. The loop
        // ends only when AddForce returns true.
        bool result = false;
        do
        {
			result = this.ballPhysics.AddForce(this.gameMgr, hitForce, false, false);
            if (result == false)
            {
                LHValue += 1.0f;
                this.ballPhysics.SetLHDegree(LHValue);
            }
        } while (result == false);


        // Clears the trail so that no streak is drawn from where the ball was before the launch.
        this.ballTrail.GetComponent<TrailRenderer>().Clear();
    }

	/// <summary>
	/// Every control point is interpolated between its minimum and maximum by fRatio. For example,
	/// a ratio of 0.25 between (0,0,0) and (4,0,0) gives (1,0,0). The spline is then oriented
	/// twice. The first pass finds where the spline starts, and the second shifts the ball and the
	/// start by the gap to beginPos, so the curve begins at the release point. All overloads
	/// rebuild the one shared splineBall and reset pitchRatio.
	/// </summary>
	public Spline BuildSplinePoint(GameObject goBall, float throwDist, BallData ballData, float fRatio, Vector3 beginPos, Vector3 endPos)
	{
		// init
		pitchRatio = 0.0f;
		
		int jsonCount = ballData.count;
		Vector3[] result = new Vector3[jsonCount];
		for (int index = 0; index < jsonCount; index++)
		{
			ref Vector3 resultPoint = ref result[index];
			resultPoint = Vector3.Lerp(ballData.SPMin[index], ballData.SPMax[index], fRatio);
		}
		
		splineBall.Initialize(jsonCount, result, this.splineData);
		splineBall.SetRatio(fRatio);
		splineBall.SetApplyRotate(true);
		
		goBall.transform.position = new Vector3 (0, 0.8f, throwDist);
		goBall.transform.LookAt(endPos);
		splineBall.SetStartPos(new Vector3(0, 0, beginPos.z));
		splineBall.SetRotation(goBall.transform.rotation);
		
		// splineZeroPos is read at this time only after the second pass, so it uses the shifted,
		// final spline.
		float zeroTime = ballData.GetZeroPosTime( fRatio );
		Vector3 zeroDistance = splineBall.FindPosition(0.0f);
		Vector3 subDistance = beginPos - zeroDistance;
		goBall.transform.position = new Vector3 (subDistance.x, 0.8f+subDistance.y, throwDist);
		goBall.transform.LookAt(endPos);
		splineBall.SetStartPos(new Vector3(subDistance.x, subDistance.y, beginPos.z+subDistance.z));
		splineBall.SetRotation(goBall.transform.rotation);
		this.splineZeroPos = splineBall.FindPosition(zeroTime);
		
		// 처음 시작 지점으로 공을 옮긴다. (가끔씩 마지막 공이 루프를 통과할때 마운드에서 보이지 않을때가 발생한다.)
		goBall.transform.position = splineBall.FindPosition(0.05f);
		
		return splineBall;
	}

	public Spline BuildSplinePoint(BallData ballData, float fRatio, Vector3 beginPos, Vector3 endPos, bool bAI)
    {
        this.SetBallType(BallType.PitchBall);

		BuildSplinePoint(this.ballObject, this.throwDistance, ballData, fRatio, beginPos, endPos);

        return this.splineBall;
    }
	
	public Spline BuildSplinePoint_Sample(BallData ballData, float fRatio, Vector3 beginPos, Vector3 endPos)
	{
        // A temporary object takes the orientation steps, so the real ball does not move or change
        // state. The shared spline is still overwritten.
        GameObject goTemp = new GameObject();
		BuildSplinePoint(goTemp, this.throwDistance, ballData, fRatio, beginPos, endPos);
        GameObject.Destroy( goTemp );
		
		return this.splineBall;
	}
	
	public Spline BuildSplinePoint_Tool(BallData ballData, float fRatio, Vector3 beginPos, Vector3 endPos, bool CRSpline)
    {
        this.SetBallType(BallType.PitchBall);

		// A throw distance of 0 puts the orientation point at the origin instead of the configured
		// distance.
		BuildSplinePoint(this.ballObject, 0.0f, ballData, fRatio, beginPos, endPos);

        this.splineBall.isTool = CRSpline;

        return this.splineBall;
    }

	/// <summary>
	/// The catch transform is stored after SetBallType, because SetBallType clears it.
	/// </summary>
	public void CatchTheBall(GameObject go, Transform catchPTransfrom = null)
    {
        this.SetBallType(BallType.CatchBall, go);
        this.catchPlayerTransfrom = catchPTransfrom;
    }
    
    /// <summary>
    /// if null, it set to ballParent
    /// </summary>
    /// <param name="go"></param>
    private void SetParent(GameObject go)
    {
        if (go == null)
        {
            // SetBallType always passes ballParent when it has no parent to use, so this branch
            // runs only when the ball had no parent at load.
            if (ballParent == null)
                this.ballObject.transform.parent = null;
            else
                this.ballObject.transform.parent = ballParent.transform;
        }
        else
        {
            this.ballObject.transform.parent = go.transform;
            this.ballObject.transform.localPosition = Vector3.zero;
        }

        this.ballObject.transform.localScale = Vector3.one;
        this.ballObject.transform.localRotation = Quaternion.identity;
    }

    public void MakeThrowBall(Vector3 Pos, Vector3 dir, float LHValue, float speed, bool AirResist = true)
    {
        this.ballTrail.GetComponent<TrailRenderer>().Clear();
        DestroyTime = -1.0f;

        // The state is set before the position, for the same local-position reset reason as OnHit.
        this.SetBallType(BallType.ThrowBall, ballParent);

        this.ballObject.transform.position = Pos;
        // Unlike a hit, this throw takes air resistance as a parameter, and its AddForce flags
        // differ.
        this.ballPhysics.NEW_AIR_RESIST = AirResist;
        this.ballPhysics.Initialize();
        this.ballPhysics.SetRotation(Quaternion.LookRotation(dir));
        this.ballPhysics.SetMass(0.145f);
        this.ballPhysics.SetLHDegree(LHValue);
        this.ballPhysics.SetStartPos(Pos);

        bool result = false;
        do
        {
            result = this.ballPhysics.AddForce(this.gameMgr, speed,true, true);
            if (result == false)
            {
                LHValue += 1.0f;
                this.ballPhysics.SetLHDegree(LHValue);
            }
        } while (result == false);
    }
    /// <summary>
    /// Same as MakeThrowBall, but it always turns air resistance off, keeps the trail off and
    /// leaves the scale at one. Update never hides this state.
    /// </summary>
    public void MakeDirectionalThrowBall(Vector3 Pos, Vector3 dir, float LHValue, float speed)
    {
        this.ballTrail.GetComponent<TrailRenderer>().Clear();
        DestroyTime = -1.0f;

        this.SetBallType(BallType.DirectionThrowBall, ballParent);

        this.ballObject.transform.position = Pos;
        this.ballPhysics.NEW_AIR_RESIST = false;
        this.ballPhysics.Initialize();
        this.ballPhysics.SetRotation(Quaternion.LookRotation(dir));
        this.ballPhysics.SetMass(0.145f);
        this.ballPhysics.SetLHDegree(LHValue);
        this.ballPhysics.SetStartPos(Pos);

        bool result = false;
        do
        {
            result = this.ballPhysics.AddForce(this.gameMgr, speed, true, true);
            if (result == false)
            {
                LHValue += 1.0f;
                this.ballPhysics.SetLHDegree(LHValue);
            }
        } while (result == false);
    }
    public void OnDrawGizmos()
    {
        if (this.splineBall != null)
        {
            this.splineBall.OnDrawGizmos();
        }
    }

    /// <summary>
    /// Only takes effect while the ball is in the thrown state and the value is above 0.
    /// </summary>
    public void SetDestroyTime(float fTime)
    {
        DestroyTime = fTime;
    }
}
