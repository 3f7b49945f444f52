/*
 * Shows a single message panel through the static main instance. Active sets its text, restarts a
 * hide timer and a short skip timer, and stores an optional callback. Update hides the panel once
 * the hide timer expires. OnClickClose hides it early when skipping is allowed and the skip timer
 * has run out. Both paths go through Inactive, which fires the stored callback once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageUI : UIBase
{

    [SerializeField]
    Text txtMessage;

    System.Action onEvent;
    bool isSkip = true;

    public MessageUI() : base() { }

    ExpireTimer hideTimer = new ExpireTimer();
    ExpireTimer skipTimer = new ExpireTimer();

    public override void Init()
    {
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override bool Shuts()
    {
        return true;
    }

    public void Update()
    {
        if (!isActive)
            return;

        if (!hideTimer.isExpire)
            return;

        Inactive();
    }

    public void SetMessage(string message)
    {
        if (txtMessage != null)
            txtMessage.text = message;
    }

    public void SetActiveTime(float seconds, System.Action onEvent = null, bool isSkip = true)
    {
        this.isSkip = isSkip;
        this.onEvent = onEvent;
        // Close clicks are ignored until this 0.5-second guard expires, even when skipping is
        // allowed.
        skipTimer.Active(0.5f);
        hideTimer.Active(seconds);
    }

    #region button evnet
    public void OnClickClose()
    {
        if (!isSkip)
            return;

        if (!skipTimer.isExpire)
            return;

        Inactive();
    }
    #endregion

    private void Inactive()
    {
        SetActive(false);
        if (onEvent != null)
        {
            // The callback is cleared before it runs, so it fires only once, and a callback that
            // calls Active again keeps its new callback.
            System.Action callback = onEvent;
            onEvent = null;
            callback();
        }
    }

    #region static
    public static MessageUI main { get; set; }

    public static void Active(string message, float activeTime = 2.0f, bool isActiveBlock = true, bool isAlert = false, System.Action onEvent = null, bool isSkip = true)
    {
        if (main != null)
        {
            main.SetActive(true);
            main.SetMessage(message);
            // A negative time falls back to 2 seconds; the int overload's default of -1 takes this
            // path.
            main.SetActiveTime(!(activeTime < 0.0f) ? activeTime : 2.0f, onEvent, isSkip);
        }
    }

    public static void Active(int message, float activeTime = -1.0f, bool isActiveBlock = true, bool isAlert = false, System.Action onEvent = null, bool isSkip = true)
    {
        Active(Manage.Utility.GetString(message), activeTime, isActiveBlock, isAlert, onEvent, isSkip);
    }

    public static void Break()
    {
        if (main != null)
        {
            main.SetActive(false);
        }
    }
    #endregion
}
