/*
 * Drives a progress slider with goal markers placed along it. Init must run first, because it
 * creates the marker pool from the prefab. Apply then has the pool remove what sits under the
 * start point and adds one marker per goal, each at an offset proportional to goal divided by max.
 * SetValue moves the slider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class ChallengeAchievementGaugeUI : UIBase
{
    [SerializeField]
    private Slider gaugeUI;

    [SerializeField]
    private GameObject startPoint;

    [SerializeField]
    private GameObject poolPrefab;
    private GameObjectPool pool;
    private int count;
    private float distance;

    /// <summary>
    /// Both properties return null or 0 when no slider is assigned, and in that case every marker
    /// sits at x 0.
    /// </summary>
    public RectTransform gaugeRect { get { return null == gaugeUI ? null : gaugeUI.transform as RectTransform; } }
    public float gaugeWidth { get { return null == gaugeRect ? 0 : gaugeRect.rect.width; } }

    public override void Init()
    {
        base.Init();
        // The pool is created only once, and later Init calls reuse it.
        if (null == pool)
            pool = GameObjectPool.MakeComponent(this.gameObject, poolPrefab, 5, 5);
    }

    /// <summary>
    /// 목표 지점 정보들을 설정.
    /// 항상 새로운 인스턴스를 반환.
    /// 새로운 인스턴스를 받고, 기존에 사용한 인스턴스는 폐기 처리되므로,
    /// 파라미터로 받은 정보는 그대로 유지시킨다.
    /// </summary>
    public List<T> Apply<T>(List<int> pointList, int max) where T : UIBase
    {
        // Returns null when Init has not created the pool, no goal list is given, or max is zero.
        // The zero check also keeps the division below from dividing by zero.
        if (null == pool || null == pointList || 0 == max)
            return null;

        count = pointList.Count;

        // 시작 지점과 스태틱 목표를 사용하기 위해, 전부 컨텐츠로 처리함.
        // 시작 지점은, 로컬 포지션 0에 위치 시키고 숨겨둔다.
        pool.Remove(startPoint);

        // 목표치를 정해진 위치에 처리시킨다.
        List<T> retUIs = new List<T>();
        for ( int i=0; i<pointList.Count; ++i)
        {
            T uiTemp = pool.AddChild<T>(startPoint);
            // If any marker cannot be created, the whole call returns null rather than a partial
            // list.
            if( null == uiTemp)
            {
                retUIs.Clear();
                retUIs = null;
                return null;
            }

            // x is the gauge width times goal / max. For a 400-wide gauge, goal 30 of max 120
            // gives x = 100, and a goal above max lands past the right edge.
            uiTemp.transform.localPosition = new Vector3((gaugeWidth * ((float)pointList[i]/(float)max)), 0, 0);
            retUIs.Add(uiTemp);
        }

        return retUIs;
    }

    // 게이지 값을 설정
    public void SetValue( float value)
    {
        // Nothing happens when no slider is assigned. Otherwise the slider clamps the value to its
        // own minimum and maximum.
        if (null != gaugeUI)
            gaugeUI.value = value;
    }

}
