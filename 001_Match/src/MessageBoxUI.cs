/*
 * A single shared message box: each static Open overload forwards to Apply on the instance held in
 * main. Apply first settles any box still pending through OnBreak, then shows itself now or after
 * a delay. It fills the icon slots with items and then cash, gold and mileage, and sets the
 * message text, buttons and title. One stored callback is called at most once, on a button press
 * or a break, and is cleared before it runs. Close cancels a pending delayed show and either hides
 * quietly or breaks with the default answer for the current type.
 */
using Manage;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxUI : UIBase
{
    [SerializeField] private PopupFrameUI       frameUI;
    [SerializeField] private ButtonItem         btnOK;
    [SerializeField] private ButtonItem         btnCancel;
    [SerializeField] private ButtonItem         btnAction;
    [SerializeField] private Text               txtMessage;
    /// <summary>
    /// Slots are filled in order: items by index first, then each money kind takes the first slot
    /// still inactive.
    /// </summary>
    [SerializeField] private IconItem[]         uiIcons;
    /// <summary>
    /// Shown in place of txtMessage whenever at least one icon slot is filled.
    /// </summary>
    [SerializeField] private Text               txtImageMsg;

    /// <summary>
    /// Every Open returns this value and does nothing when it is null; Close also returns early in
    /// that case.
    /// </summary>
    public static new MessageBoxUI main { get; set; }
    
    /// <summary>
    /// Callback for the box on screen; OnMessage clears it before calling it, so it fires at most
    /// once.
    /// </summary>
    private dgMsgInvoke onMessage { get; set; }
    /// <summary>
    /// Decides which buttons ApplyButton shows and which answer OnBreak sends.
    /// </summary>
    private MsgType     currType  { get; set; }

    [System.Serializable]
    public class IconItem
    {
        public GameObject           gameObject;
        public Unit.UnitItemUI      unitIcon;

        /// <summary>
        /// A slot whose gameObject is null always reads as inactive here.
        /// </summary>
        public bool isActive
        {
            get { return this.gameObject != null && this.gameObject.activeSelf; }
        }

        /// <summary>
        /// A null item leaves the icon untouched, but the slot stays active because the caller has
        /// already enabled it.
        /// </summary>
        public void Apply(ItemUnitEx itemUnit)
        {
            if (itemUnit == null)
                return;

            if (this.unitIcon != null)
                this.unitIcon.Apply(itemUnit, Unit.UnitItemUI.NameType.xCOUNT);
        }
        /// <summary>
        /// Zero or negative amounts leave the icon untouched; Apply only calls this for amounts
        /// above zero.
        /// </summary>
        public void Apply(MoneyType moneyType, long moneyCount)
        {
            if (moneyCount <= 0)
                return;

            if (this.unitIcon != null)
                this.unitIcon.Apply(moneyType, moneyCount, Unit.UnitItemUI.NameType.COUNT);
        }
        public void SetActive(bool bActive)
        {
            UIUtil.SetActive(this.gameObject, bActive);
        }
    }

    [System.Serializable]
    public class ButtonItem
    {
        public Button   button;
        public Text     txtName;
        public void SetActive(bool bActive)
        {
            UIUtil.SetActive(this.button, bActive);
        }
    }

    #region ########## OVERRIDE ##########
    public override void Init()
    {
        base.Init();

        // Drops any callback without calling it.
        this.onMessage = null;

        if (this.frameUI != null)
            this.frameUI.Init();
    }
    public override void Clear()
    {
        base.Clear();
    }
    public override bool Shuts()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);

        // Breaking answers the callback with the default for the current type, such as Ok for an
        // Ok box and Cancel for the others.
        Break();
        return true;
    }
    #endregion

    #region ########## PRIVATE ##########
    public void Apply(MsgType msgType, dgMsgInvoke onMsg, string title, string msg, string ok, string cancel, string action, 
                      ItemUnits itemUnits, long nCash, long nGold, long nMileage, float delayTime)
    {
        // Must run before Show: OnBreak hides the box while resolving the previous callback with
        // its default answer, so calling it afterwards would hide the box just shown.
        OnBreak();
        Show(delayTime);

        this.currType = msgType;
        
        if (this.onMessage != null)
            this.onMessage = null;

        this.onMessage = onMsg;

        // Hide every slot first so icons from the previous box do not remain.
        for (int i = 0; i < this.uiIcons.Length; ++i)
            this.uiIcons[i].SetActive(false);

        bool isImageBox = false;

        if (itemUnits != null)
        {
            for (int i = 0; i < this.uiIcons.Length; ++i)
            {
                // Extra slots stay hidden and extra items are not shown; with 2 items and 4 slots
                // only slots 0 and 1 are used.
                if (itemUnits.count <= i)
                    continue;

                this.uiIcons[i].SetActive(true);
                this.uiIcons[i].Apply(itemUnits[i]);
                isImageBox = true;
            }
        }

        // Open passes -1 for an amount it does not show; with one item plus gold and mileage in 4
        // slots, the item takes slot 0, gold slot 1 and mileage slot 2, and an amount is dropped
        // if no slot is free.
        if (0 < nCash)
        {
            for (int i = 0; i < this.uiIcons.Length; ++i)
            {
                if (this.uiIcons[i].isActive)
                    continue;

                this.uiIcons[i].SetActive(true);
                this.uiIcons[i].Apply(MoneyType.Cash, nCash);
                isImageBox = true;
                break;
            }
        }

        if (0 < nGold)
        {
            for (int i = 0; i < this.uiIcons.Length; ++i)
            {
                if (this.uiIcons[i].isActive)
                    continue;

                this.uiIcons[i].SetActive(true);
                this.uiIcons[i].Apply(MoneyType.Gold, nGold);
                isImageBox = true;
                break;
            }
        }

        if (0 < nMileage)
        {
            for (int i = 0; i < this.uiIcons.Length; ++i)
            {
                if (this.uiIcons[i].isActive)
                    continue;

                this.uiIcons[i].SetActive(true);
                this.uiIcons[i].Apply(MoneyType.Mileage, nMileage);
                isImageBox = true;
                break;
            }
        }

        // Any filled slot switches the message to the image layout.
        ApplyMessage(msg, isImageBox);
        ApplyButton(ok, cancel, action);
        ApplyFrame(title);
    }
    /// <summary>
    /// Both texts receive the message; only the one matching the layout is visible.
    /// </summary>
    private void ApplyMessage(string msg, bool isImageBox)
    {
        UIUtil.SetActive(this.txtMessage, !isImageBox);
        UIUtil.SetActive(this.txtImageMsg, isImageBox);

        UIUtil.SetText(this.txtMessage, msg);
        UIUtil.SetText(this.txtImageMsg, msg);
    }
    private void ApplyFrame(string title)
    {
        string name = title;

        // A null or empty title falls back to a string from the Manage.Utility.GetString table.
        if (!string.IsNullOrEmpty(name))
        {
        }
        else
        {
            name = Manage.Utility.GetString(900086);
        }

        if (this.frameUI != null)
            this.frameUI.SetTitle(name);
    }
    private void ApplyButton(string ok, string cancel, string action)
    {
        // Ok shows for every type except Cancel, Cancel shows for OkCancel and Cancel, and Action
        // shows only for OkAction.
        if (this.btnOK != null)
            this.btnOK.SetActive(this.currType != MsgType.Cancel);
        if (this.btnCancel != null)
            this.btnCancel.SetActive(this.currType == MsgType.OkCancel || this.currType == MsgType.Cancel);
        if (this.btnAction != null)
            this.btnAction.SetActive(this.currType == MsgType.OkAction);

        // Labels that are null or empty fall back to default strings from the table.
        UIUtil.SetText(this.btnOK.txtName, !string.IsNullOrEmpty(ok) ? ok : Manage.Utility.GetString(900501));
        UIUtil.SetText(this.btnCancel.txtName, !string.IsNullOrEmpty(cancel) ? cancel : Manage.Utility.GetString(900502));
        UIUtil.SetText(this.btnAction.txtName, !string.IsNullOrEmpty(action) ? action : Manage.Utility.GetString(900503));

        if (this.btnCancel != null)
            this.btnCancel.button.interactable = true;

        // Re-enabled on every Apply, so the overload that takes activeCloseButton must set it
        // again afterwards.
        SetActiveCloseButton(true);
    }
    public void Break()
    {
        OnBreak();
    }
    #endregion

    #region ########## DELAY ##########
    private void Show(float delayTime)
    {
        // A zero or negative delay shows at once; otherwise Unity's Invoke calls DelayShow by
        // name, and Close cancels it by the same string, so a rename must change all three.
        if (delayTime <= 0f)
        {
            SetActive(true);
        }
        else
        {
            Invoke("DelayShow", delayTime);
        }
    }
    private void DelayShow()
    {
        SetActive(true);
    }
    #endregion

    #region ########## EVENT ##########
    private void OnMessage(MsgID msgID)
    {
        // Hidden before the callback runs, so a callback that opens a new box is not hidden by
        // this call.
        SetActive(false);

        if (this.onMessage != null)
        {
            // Copied and cleared first. If the callback opens another box, that box's Apply breaks
            // with no callback set, which avoids re-entry, and its new callback is kept.
            dgMsgInvoke onMsg = this.onMessage;
            this.onMessage = null;
            onMsg(msgID);
        }
    }
    public void OnOk()
    {
        OnMessage(MsgID.Ok);
        AppSound.PlayUISound(UIEffectSound.Ok);
    }
    public void OnAction()
    {
        OnMessage(MsgID.Action);
        AppSound.PlayUISound(UIEffectSound.Ok);
    }
    public void OnCancel()
    {
        OnMessage(MsgID.Cancel);
        AppSound.PlayUISound(UIEffectSound.Cancel);
    }
    /// <summary>
    /// Maps the current type to its default answer without a sound. A type not listed here does
    /// nothing, and a second break only hides the box again because the callback is already gone.
    /// </summary>
    public void OnBreak()
    {
        switch (this.currType)
        {
            case MsgType.Ok:
                OnMessage(MsgID.Ok);
                break;
            case MsgType.OkCancel:
                OnMessage(MsgID.Cancel);
                break;
            case MsgType.OkAction:
                OnMessage(MsgID.Cancel);
                break;
            case MsgType.Cancel:
                OnMessage(MsgID.Cancel);
                break;
        }
    }
    private void SetActiveCloseButton(bool active)
    {
        if (null != this.frameUI)
            this.frameUI.SetCloseButton(active);
    }
    #endregion

    #region ########## ANIMATION ##########
    private void StopAnimation()
    {
        // Moves the clip to its end time so the box rests in its final pose.
        Animation anim = GetComponent<Animation>();
        if (anim == null)
            return;

        anim.Stop();
        anim[anim.clip.name].time = anim[anim.clip.name].length;
    }
    private void PlayAnimation()
    {
        Animation anim = GetComponent<Animation>();

        // Rewind and Sample apply the first frame before play starts, avoiding a one-frame flash
        // of the old pose.
        anim.Rewind();
        anim.Sample();
        anim[anim.clip.name].time = 0f;
        anim.Play();
    }
    #endregion

    #region ########## MESSAGE BOX ##########
    /// <summary>
    /// Looks up the message from the string table by number; no title, custom labels, callback,
    /// icons or money.
    /// </summary>
    public static MessageBoxUI Open(MsgType msgType, int msgNo, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, null, null, Manage.Utility.GetString(msgNo), 
                       null, null, null, 
                       null, -1, -1, -1, 
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, string msg, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, null, null, msg, 
                       null, null, null, 
                       null, -1, -1, -1, 
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action, 
                       null, -1, -1, -1, 
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnitEx itemUnit, string msg, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            // Wraps the single item in a list so Apply's slot loop can handle it.
            ItemUnits itemUnits = new ItemUnits();
            itemUnits.Add(itemUnit);

            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action, 
                       itemUnits, -1, -1, -1, 
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action,
                       itemUnits, -1, -1, -1, 
                       delayTime);
        }
        return main;
    }
    /// <summary>
    /// Takes gold before cash but passes them to Apply in its cash, gold order.
    /// </summary>
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, long gold, long cash, long mileage, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action, 
                       null, cash, gold, mileage,
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, long gold, long cash, long mileage, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action, 
                       itemUnits, cash, gold, mileage,
                       delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, 
                                    string msg, bool activeCloseButton, 
                                    string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (main != null)
        {
            main.Apply(msgType, onMsg, title, msg, 
                       ok, cancel, action, 
                       null, -1, -1, -1, 
                       delayTime);

            // Runs after Apply because ApplyButton always enables the close button.
            main.SetActiveCloseButton(activeCloseButton);
        }

        return main;

    }
    public static void Close(bool isForce = false)
    {
        if (null == main)
            return;

        // Stops a delayed show still waiting, so a box closed early does not appear later.
        main.CancelInvoke("DelayShow");

        // A forced close hides without calling the callback; otherwise Break sends the type's
        // default answer.
        if (isForce)
            main.SetActive(false);
        else
            main.Break();

        // Cleared in both paths so no callback survives a Close.
        main.onMessage = null;
    }
    #endregion
}
