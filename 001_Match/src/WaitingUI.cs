/*
 * Shows a waiting indicator driven by a request counter: each Active(true) adds one, each
 * Active(false) removes one down to zero, and Break resets it. While the count is positive, Update
 * cycles the dotted text. It reveals go_Waiting only after a full second with no new SetActive
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitingUI : UIBase
{
    [SerializeField]
    Text text_Waiting;
    [SerializeField]
    GameObject go_Waiting;

    int activeCount = 0;
    bool isRealActive = false;
    float activeTimer = 0.0f;

    float timer = 0.0f;

    public WaitingUI() : base() { }

    public override void Init()
    {
        base.Init();
        activeCount = 0;
        timer = 0.0f;
        isRealActive = false;
        activeTimer = 0.0f;
        UIUtil.SetActive(go_Waiting, false);
    }

    public override void Clear()
    {
        activeCount = 0;
        base.Clear();
    }

    public override bool Shuts()
    {
        return true;
    }



    public void Update()
    {
        if (0 < activeCount)
        {
            timer += Time.deltaTime;
            activeTimer += Time.deltaTime;

            // timer steps through one, two and three dots after 1, 2 and 3 seconds, then resets;
            // at 2.5 seconds it shows "Waiting..". SetActive does not reset it, so the next show
            // resumes mid-cycle.
            if( 3.0f < timer )
            {
                timer = 0.0f;
                SetText( "Waiting...");
            }
            else if( 2.0f<timer )
            {
                SetText( "Waiting..");
            }
            else if( 1.0f<timer )
            {
                SetText( "Waiting.");
            }

            if (1.0f < activeTimer)
            {
                activeTimer = 0.0f;
                UIUtil.SetActive(go_Waiting, true);
            }
        }
    }

    public void SetText( string text )
    {
        UIUtil.SetText(text_Waiting, text);
    }

    public void SetActive(bool value, bool force)
    {
        LOG("[WaitingUI] value({0}), force({1}), count({2})", value, force, activeCount);
        if (force == false)
        {
            if (value == true)
                activeCount++;
            else if (0 < activeCount)
                activeCount--;
        }
        else
        {
            activeCount = 0;
        }

        if (activeCount <= 0)
        {
            UIUtil.SetActive(go_Waiting, false);
        }
        else
        {
            // Each call that leaves the count positive restarts the one-second delay before
            // go_Waiting appears.
            activeTimer = 0.0f;
        }
        base.SetActive(0 < activeCount);
    }

    void LOG(string format, params object[] args)
    {
    }

    #region static
    public static WaitingUI main { get; set; }

    public static void Active( bool value, string text = null)
    {
        if (main != null)
        {
            // The text is set even when hiding or when text is null, and Update's dot text
            // overwrites it after a second.
            main.SetText(text);
            main.SetActive(value, false);
        }
    }

    public static void Break()
    {
        if (main != null)
            main.SetActive(false, true );
    }
    #endregion
}
