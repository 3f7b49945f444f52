/*
 * Weekly challenge panel of the lobby. Apply copies play counts, image, title, explanation and
 * both achievement lines from SetInfo into text and sprite fields. It then restarts a coroutine
 * that keeps the two countdown texts current and rebuilds the achievement gauge. The content ID
 * captured during Apply is what a click on the panel reports through onClickContent. The history
 * button toggles the history panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Challenge;

public class ChallengeLobbyWeeklyGroupUI : UIBase
{
    #region variable

    /// <summary>
    /// 텍스트 출력용 UI
    /// </summary>
    [SerializeField] Unit.UnitStringUI stringUI = null;

    /// <summary>
    /// 주간도전 이미지 배경
    /// </summary>
    [SerializeField] Lorrotix.UI.UISprite sprite_WeeklyContentBG = null;
    /// <summary>
    /// 주간도전 이미지
    /// </summary>
    [SerializeField] Lorrotix.UI.UISprite sprite_WeeklyContentImage = null;

    /// <summary>
    /// 주간도전 타이틀
    /// </summary>
    [SerializeField] Text text_Title = null;
    /// <summary>
    /// 주간도전 설명
    /// </summary>
    [SerializeField] Text text_Explain = null;

    /// <summary>
    /// 주간도전 플레이 (현재/최대)
    /// </summary>
    [SerializeField] Text text_PlayCount = null;
    /// <summary>
    /// This shows the maximum, while text_PlayCount shows the remaining plays, not the ones used.
    /// </summary>
    [SerializeField] Text text_PlayCountMax = null;

    /// <summary>
    /// 주간도전 플레이 리셋 시간
    /// </summary>
    [SerializeField] Text text_PlayCountResetTime = null;

    /// <summary>
    /// 주간도전 종료기한
    /// </summary>
    [SerializeField] Text text_Deadline = null;

    /// <summary>
    /// 내 참여정보 텍스트
    /// </summary>
    [SerializeField] Text text_MyAchieveText = null;
    /// <summary>
    /// 내 참여정보 값
    /// </summary>
    [SerializeField] Text text_MyAchievePoint = null;

    /// <summary>
    /// 챌린저 참여정보 텍스트
    /// </summary>
    [SerializeField] Text text_AllUserAchieveText = null;
    /// <summary>
    /// 챌린저 참여정보 값
    /// </summary>
    [SerializeField] Text text_AllUserAchievePoint = null;

    /// <summary>
    /// 마일리지 달성보상 UI
    /// </summary>
    [SerializeField] ChallengeAchievementGaugeUI gaugeUI = null;

    #endregion

    #region History
    [Header("HISTORY")]
    /// <summary>
    /// 내 랭킹 기록 (HISTORY)
    /// </summary>
    [SerializeField] ChallengeContentHistoryUI historyUI = null;
    #endregion

    #region property

    /// <summary>
    /// 컨텐츠 선택시 콜백
    /// </summary>
    public Action<int> onClickContent;

    /// <summary>
    /// 현재 설정된 컨텐츠
    /// </summary>
    public int contentID;

    #endregion

    #region variable

    /// <summary>
    /// The handle is kept so that each Apply stops the previous countdown loop before starting a
    /// new one, leaving a single loop running.
    /// </summary>
    Coroutine updateDeadlineCoroutine = null;

    #endregion

    public void Apply(ChallengeLobbySceneUI.SetInfo setInfo)
    {
        if (null != stringUI)
        {
            stringUI.Apply();
        }

        // 주간도전
        contentID = setInfo.weeklyContentID;
        UIUtil.SetText(text_PlayCount, setInfo.playCount.remainPlayCount.ToString());
        UIUtil.SetText(text_PlayCountMax, setInfo.playCount.max.ToString());
        UIUtil.SetImage(sprite_WeeklyContentImage, setInfo.weeklyContentLobbyImage);
        UIUtil.SetText(text_Title, setInfo.weeklyContentLobbyTitle);
        UIUtil.SetText(text_Explain, setInfo.weeklyContentLobbyExplain);
        UIUtil.SetText(text_AllUserAchieveText, setInfo.weeklyAllUserAchieveKindString);
        UIUtil.SetText(text_AllUserAchievePoint, setInfo.weeklyAllUserAchieveValueString);
        UIUtil.SetText(text_MyAchieveText, setInfo.weeklyMyAchieveKindString);
        UIUtil.SetText(text_MyAchievePoint, setInfo.weeklyMyAchieveValueString);

        // 시간타이머
        if (null != updateDeadlineCoroutine)
        {
            StopCoroutine(updateDeadlineCoroutine);
            updateDeadlineCoroutine = null;
        }
        // The coroutine keeps this SetInfo instance. Its properties read live data, so the texts
        // keep changing without another Apply.
        updateDeadlineCoroutine = StartCoroutine(UpdateTimeText(setInfo));

        SetGaugeUI(setInfo);
    }


    
    /// <summary>
    /// This loop has no exit and refreshes both countdowns about three times a second. It ends when
    /// Apply stops it or when the GameObject is deactivated or destroyed.
    /// </summary>
    IEnumerator UpdateTimeText(ChallengeLobbySceneUI.SetInfo setInfo)
    {
        while (true)
        {
            UIUtil.SetText(text_PlayCountResetTime, setInfo.playCountResetTimeString);
            UIUtil.SetText(text_Deadline, setInfo.weeklyDeadlineString);

            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// 마일리지 달성보상 UI
    /// </summary>
    public void SetGaugeUI(ChallengeLobbySceneUI.SetInfo setInfo)
    {
        // The gauge is reset on every Apply before new values are set.
        gaugeUI.Init();

        List<ChallengeAchievementRewardData> rewardList = setInfo.acheievementRewards;
        if (rewardList != null)
        {
            // The thresholds keep reward-list order and are passed to gaugeUI.Apply together with
            // the all-user maximum to lay out the items.
            List<int> valueList = new List<int>();

            foreach (ChallengeAchievementRewardData data in rewardList)
                valueList.Add(data.achievementCount);

            float currValue = setInfo.allUserAchievementState.curr;
            float maxValue = setInfo.allUserAchievementState.max;
            // This is the fill ratio. For example, curr 1500 and max 3000 give 0.5. Both values
            // are held as float first, so the division is not truncated to 0.
            gaugeUI.SetValue(currValue / maxValue);

            List<ChallengeGaugeItemUI> itemList = gaugeUI.Apply<ChallengeGaugeItemUI>(valueList, setInfo.allUserAchievementState.max);
            if (itemList != null)
            {
                // itemList[i] is paired with rewardList[i] by index, and only the first reward of
                // each entry is displayed.
                for (int i = 0; i < itemList.Count; i++)
                {
                    ChallengeAchievementReward rewardData = rewardList[i].rewardList[0];
                    // A threshold at or below the current total counts as reached. For example,
                    // with curr 1500, a threshold of 1000 shows string 960101 and a filled dot. A
                    // threshold of 2000 shows the reward value and an empty dot.
                    if (rewardList[i].achievementCount <= currValue)
                    {
                        itemList[i].SetItem(rewardData.rewardTID, Manage.Utility.GetString(960101));
                        itemList[i].SetDotState(true);
                        itemList[i].SetPointText(Manage.Utility.GetMoneyText(rewardList[i].achievementCount));
                    }
                    else
                    {
                        itemList[i].SetItem(rewardData.rewardTID, rewardData.rewardValue);
                        itemList[i].SetDotState(false);
                        itemList[i].SetPointText(Manage.Utility.GetMoneyText(rewardList[i].achievementCount));
                    }
                }
            }
        }
    }

    #region "CALLBACK"

    /// <summary>
    /// It sends the contentID stored by the last Apply, which is 0 if no weekly content was active
    /// then.
    /// </summary>
    public void OnClickContent()
    {
        if (onClickContent != null)
        {
            onClickContent(contentID);
        }
    }

    /// <summary>
    /// 버튼 : 기록보기
    /// </summary>
    public void OnClickHistory()
    {
        if (null != historyUI)
        {
            // Each click flips the history panel between shown and hidden.
            UIUtil.SetActive(historyUI, !historyUI.isActive);
        }
    }

    #endregion

}
