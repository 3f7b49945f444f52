/*
 * Shows an auction's maximum, average and minimum prices as three bars, each a slider filled by
 * its price over the maximum plus a formatted number label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AuctionBidGraphUI : UIBase
{
  [Serializable]
  public class GraphUI
  {
    public Slider slider_Graph = null;
    public Text text_Value = null;

    public void Apply(long curPrice, long maxPrice)
    {
      if (null != slider_Graph)
      {
        // Zero or negative input hides the slider, which also keeps the division below from
        // dividing by zero; the label still shows curPrice.
        if (0 < curPrice && 0 < maxPrice)
        {
          UIUtil.SetActive(slider_Graph, true);
          // For example 30000 against 120000 gives 0.25.
          float rate = (float)curPrice / (float)maxPrice;
          slider_Graph.value = rate;
        }
        else
        {
          UIUtil.SetActive(slider_Graph, false);
        }
      }
      if (null != text_Value)
      {
        UIUtil.SetText(text_Value, Manage.Utility.GetNumberString(curPrice));
      }
    }
  }

  [SerializeField] private GraphUI uiGraphMax = null;
  [SerializeField] private GraphUI uiGraphAvg = null;
  [SerializeField] private GraphUI uiGraphMin = null;

  public void Apply(long maxPrice, long avgPrice, long minPrice)
  {
    if (uiGraphMax != null)
    {
      uiGraphMax.Apply(maxPrice, maxPrice);
    }
    if (uiGraphAvg != null)
    {
      uiGraphAvg.Apply(avgPrice, maxPrice);
    }
    if (uiGraphMin != null)
    {
      uiGraphMin.Apply(minPrice, maxPrice);
    }
  }
}
