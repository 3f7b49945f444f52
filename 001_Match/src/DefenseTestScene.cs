/*
 * Launches sample batted balls on key release: A launches both the OldBallPhysics and BallPhysics
 * balls, Q only the first, W only the second, and S resets both and puts them back at the launch
 * point. Each launch sets up the ball from the inspector fields LRValue, LHValue and Power. It
 * then retries the launch, raising the vertical angle each time, until AddForce accepts it.
 */
using UnityEngine;

public class DefenseTestScene : MonoBehaviour
{
    public OldBallPhysics Ball;
    public BallPhysics BallNew;
    public float LRValue;
    public float LHValue;
    public float Power;
	// Use this for initialization
	public DefenseTestScene()
    {
        Initialize();
    }

    public void Initialize()
    {
    }

    void CreateBall()
    {
        Ball.Initialize();
        Ball.SetLRDegree(LRValue);
        Ball.SetRotation(Quaternion.Euler(0, LRValue, 0));
        Ball.SetMass(0.145f);
        Ball.SetLHDegree(LHValue);
        Ball.SetStartPos(new Vector3(0, 0.5f, 0));
        Ball.SetSlice(false, 0, 0);
        // AddForce returns false when a launch is rejected. Each rejection raises LHValue by one
        // degree and tries again, and there is no attempt limit. LHValue is the shared field, so
        // the raised angle carries into later launches.
        bool result = false;
        do
        {
            result = Ball.AddForce(null, Power, false, false);
            if (!result)
            {
                LHValue += 1;
                Ball.SetLHDegree(LHValue);
            }
        } while (result == false);
        Ball.AddForce(null, Power, false, false);
    }

    void CreateBallNew()
    {
        BallNew.Initialize();
        BallNew.SetLRDegree(LRValue);
        BallNew.SetRotation(Quaternion.Euler(0, LRValue, 0));
        BallNew.SetMass(0.145f);
        BallNew.SetLHDegree(LHValue);
        BallNew.SetStartPos(new Vector3(0, 0.5f, 0));
        BallNew.SetSlice(false, 0, 0);
        bool result = false;
        do
        {
            result = BallNew.AddForce(null, Power, false, false);
            if (!result)
            {
                LHValue += 1;
                BallNew.SetLHDegree(LHValue);
            }
        } while (result == false);
        BallNew.AddForce(null, Power, false, false);
    }
        // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            // CreateBall runs first and may raise LHValue, so CreateBallNew starts from the raised
            // angle. For example, LHValue 10 with two rejections leaves 12 for the new ball.
            CreateBall();
            CreateBallNew();
        }
        if (Input.GetKeyUp(KeyCode.Q))
        {
            CreateBall();
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            CreateBallNew();
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            // Initialize comes before the move, and the transform is then set directly to the same
            // start point that SetStartPos uses.
            Ball.Initialize();
            BallNew.Initialize();
            Ball.gameObject.transform.position = new Vector3(0, 0.5f, 0);
            BallNew.gameObject.transform.position = new Vector3(0, 0.5f, 0);
        }
    }

    public void OnDrawGizmos()
    {
    }
}
