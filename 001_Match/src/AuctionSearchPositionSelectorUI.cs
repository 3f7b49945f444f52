/*
 * Manages the position filter for auction search: group keys (all, pitcher, batter) and individual
 * position keys are toggles wired to OnCheck, which keeps a group choice exclusive of everything
 * else while letting positions combine, then notifies onRefreshSearchButton. GetSelectedPosition
 * turns the current checks into a list of integer position ids for the search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AuctionSearchPositionSelectorUI : UIBase
{
  [SerializeField] private AuctionSearchPositionItemUI allKey = null;
  [SerializeField] private AuctionSearchPositionItemUI pitcherKey = null;
  [SerializeField] private AuctionSearchPositionItemUI batterKey = null;
  [SerializeField] private AuctionSearchPositionItemUI[] functionKeys = null;
  [SerializeField] private AuctionSearchPositionItemUI[] positionKeys = null;
  [SerializeField] private AuctionSearchPositionItemUI[] pitcherPositionKeys = null;
  [SerializeField] private AuctionSearchPositionItemUI[] batterPositionKeys = null;
  public Action onRefreshSearchButton;

  public List<int> GetSelectedPosition
  {
    get
    {
      var result = new List<int>();

      foreach (var key in positionKeys)
      {
        if (key.IsChecked)
        {
          result.Add((int)key.Position);
        }
      }

      // Group keys add fixed id sets rather than reading pitcherPositionKeys or
      // batterPositionKeys; All adds both sets, twelve ids in total.
      if (pitcherKey.IsChecked || allKey.IsChecked)
      {
        result.Add(10);
        result.Add(11);
        result.Add(12);
      }

      if (batterKey.IsChecked || allKey.IsChecked)
      {
        result.Add(3);
        result.Add(4);
        result.Add(5);
        result.Add(6);
        result.Add(0);
        result.Add(2);
        result.Add(9);
        result.Add(8);
        result.Add(7);
      }

      // With nothing checked the result falls back to every position key's id, so an empty filter
      // searches all positions.
      if (IsNotCheckAnything)
      {
        result = GetDefaultList;
      }

      return result;
    }
  }

  public List<int> GetDefaultList
  {
    get
    {
      var result = new List<int>();

      if (positionKeys != null)
      {
        foreach (var key in positionKeys)
        {
          result.Add((int)key.Position);
        }
      }

      return result;
    }
  }

  public bool IsNotCheckAnything
  {
    get
    {
      var result = new List<int>();

      foreach (var key in positionKeys)
      {
        if (key.IsChecked)
          return false;
      }

      foreach (var key in functionKeys)
      {
        if (key.IsChecked)
          return false;
      }

      return true;
    }
  }

  public bool IsAllCheckBatterPositionKeys
  {
    get
    {
      var result = new List<int>();

      // Both this and the pitcher variant return true for an empty array.
      foreach (var key in batterPositionKeys)
      {
        if (key.IsChecked == false)
          return false;
      }

      return true;
    }
  }

  public bool IsAllCheckPitcherPositionKeys
  {
    get
    {
      var result = new List<int>();

      foreach (var key in pitcherPositionKeys)
      {
        if (key.IsChecked == false)
          return false;
      }

      return true;
    }
  }

  public enum FunctionKeyType
  {
    All,
    Pitcher,
    Batter,
  }

  public void Apply(bool isDefaultChecked)
  {
    // Every function and position key is hooked up and unchecked first; pitcherPositionKeys and
    // batterPositionKeys are not wired here.
    foreach (var key in functionKeys)
    {
      key.onCheck = OnCheck;
      key.Apply(false);
    }

    foreach (var key in positionKeys)
    {
      key.onCheck = OnCheck;
      key.Apply(false);
    }

    // allKey is checked afterwards, so a default search starts with All selected.
    if (isDefaultChecked == true)
    {
      allKey.Check(isDefaultChecked);
    }
  }

  private void OnCheck(AuctionSearchPositionItemUI keyUI)
  {
    var type = keyUI.KeyType;

    switch (type)
    {
      // Choosing a group clears every position key and every other group key, leaving only the one
      // pressed.
      case AuctionSearchPositionItemUI.SearchKeyType.All:
      case AuctionSearchPositionItemUI.SearchKeyType.Pitcher:
      case AuctionSearchPositionItemUI.SearchKeyType.Batter:
        foreach (var key in positionKeys)
        {
          if (key.IsChecked)
          {
            key.Check(false);
          }
        }
        foreach (var key in functionKeys)
        {
          if (key != keyUI)
          {
            if (key.IsChecked)
            {
              key.Check(false);
            }
          }
        }
        break;
      // Choosing a position clears the group keys but keeps other positions, so several positions
      // can be combined.
      case AuctionSearchPositionItemUI.SearchKeyType.Position:
        foreach (var key in functionKeys)
        {
          if (key.IsChecked)
          {
            key.Check(false);
          }
        }
        break;
    }

    // The refresh callback runs after each check change routed here, whatever the key type.
    if (onRefreshSearchButton != null)
    {
      onRefreshSearchButton();
    }
  }
}
