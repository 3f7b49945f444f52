/*
 * Runs a numeric price-entry keypad for auctions. Digits live in a stack whose top is the last one
 * entered, and numbers holds the same value as a long; each key handler edits the stack, keeps the
 * two in step, then reports numbers through the callback. Apply must run before any key, since it
 * creates the stack and sets the callback and digit limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AuctionKeypadUI : UIBase
{
  [SerializeField] private Button[] button_keypads = null;
  [SerializeField] private Button button_lowestPriceKeypad = null;
  [SerializeField] private Button button_highestPriceKeypad = null;
  [SerializeField] private Image go_KeySelect = null;
  [SerializeField] private Vector3 keySelectorOffset = Vector3.zero;

  private long numbers;
  private long defaultPrice;
  private long minPrice;
  private long lowestPrice;
  private long highestPrice;
  /// <summary>
  /// Most digits the stack may hold, read from a shared table in Apply.
  /// </summary>
  private int maxCipher;
  private Stack<int> numStack;

  public enum FunctionKeyType
  {
    Back,
    Reset,
    _00,
    _000,
    lowestPrice,
    highestPrice,
  }

  private Action<long> refreshFromKeypadAction;

  private void Refresh()
  {
    refreshFromKeypadAction(numbers);
  }

#region KeyInput
  private void OnNumberKey(int number)
  {
    if (numStack == null)
      return;

    if (numStack.Count >= maxCipher)
    {
      return;
    }

    // A lone 0 acts as an empty entry: another 0 is dropped, and a nonzero digit replaces it, so
    // entering 5 on 0 gives 5 rather than 05.
    if (number == 0 && numStack.Peek() == 0 && numStack.Count == 1)
    {
      return;
    }

    if (number != 0 && numStack.Peek() == 0 && numStack.Count == 1)
    {
      numStack.Clear();
    }

    numStack.Push(number);
    SetNumbersByStack(numStack);

    Refresh();
  }

  private void ResetNumber()
  {
    if (numStack != null)
    {
      numStack.Clear();
      SetNumbersByValue(minPrice);
    }
  }

  private void OnFunctionKey(FunctionKeyType functionKeyType)
  {
    switch (functionKeyType)
    {
      case FunctionKeyType.Back:
      {
        // Removing the last digit resets to minPrice instead, so the stack never empties, which
        // Peek in OnNumberKey and the parse in SetNumbersByStack rely on; with 1500, Back gives
        // 150.
        if (numStack.Count == 1)
        {
          ResetNumber();
        }
        else
        {
          numStack.Pop();
          SetNumbersByStack(numStack);
        }
      }
      break;

      case FunctionKeyType.Reset:
      {
        ResetNumber();
      }
      break;

      case FunctionKeyType._00:
      {
        // Each zero goes through OnNumberKey, so the digit limit and lone-zero rule apply per
        // digit and the callback fires per digit and again at the end.
        for (int i = 0; i < 2; i++)
        {
          OnNumberKey(0);
        }
      }
      break;

      case FunctionKeyType._000:
      {
        for (int i = 0; i < 3; i++)
        {
          OnNumberKey(0);
        }
      }
      break;

      case FunctionKeyType.lowestPrice:
      {
        // Uses the larger of minPrice and lowestPrice, e.g. minPrice 0 and lowestPrice 800 gives
        // 800.
        if (minPrice > lowestPrice)
        {
          SetNumbersByValue(minPrice);
        }
        else
        {
          SetNumbersByValue(lowestPrice);
        }
      }
      break;

      case FunctionKeyType.highestPrice:
      {
        if (minPrice > highestPrice)
        {
          SetNumbersByValue(minPrice);
        }
        else
        {
          SetNumbersByValue(highestPrice);
        }
      }
      break;
    }

    Debug.Log(string.Format("pressd '{0}' function key" , functionKeyType));
    Refresh();
  }

  private void SetNumbersByStack(Stack<int> numStack)
  {
    // Copying a stack enumerates it top first and pushes in that order, reversing it, so popping
    // the copy yields digits in entry order: entered 1, 2, 3 gives "123".
    Stack<int> p = new Stack<int>(numStack);
    string value = string.Empty;

    while (p.Count > 0)
    {
      int pop = p.Pop();
      value += pop;
    }

    long valueLong = long.Parse(value);
    numbers = long.Parse(value);

    // Values below minPrice are raised to it, rebuilding the stack from minPrice.
    if (valueLong < minPrice)
    {
      SetNumbersByValue(minPrice);
    }
  }

  private void SetNumbersByValue(long value)
  {
    // Pushes the decimal digits left to right, so 1500 leaves 0 on top, matching typed entry.
    string convert_Lv = value.ToString();

    numStack.Clear();

    for (int i = 0; i < convert_Lv.Length; i++)
    {
      numStack.Push(int.Parse(convert_Lv[i].ToString()));
    }

    numbers = value;
  }
#endregion
#region UIMethod
  public void Apply(Action<long> refreshFromKeypadAction, long defaultPrice, long lowestPrice, long highestPrice, bool isKeyEnabled = false)
  {
    numStack = new Stack<int>();

    this.refreshFromKeypadAction = refreshFromKeypadAction;
    this.lowestPrice = lowestPrice;
    this.highestPrice = highestPrice;
    this.minPrice = 0L;
    maxCipher = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.AuctionPossibleCipherMax);
    UIUtil.SetActive(go_KeySelect, false);

    ResetNumber();
    SetNumbersByValue(defaultPrice);
    EnableAllKeypad(isKeyEnabled);

    // The shortcut keys are enabled only when their price is positive, apart from EnableAllKeypad.
    UIUtil.SetButtonEnabled(button_highestPriceKeypad, (highestPrice > 0));
    UIUtil.SetButtonEnabled(button_lowestPriceKeypad, (lowestPrice > 0));

    Refresh();
  }

  public void SetNumbersAndRefresh(long value)
  {
    SetNumbersByValue(value);
    Refresh();
  }

  public void OnClickNumberKey(int number)
  {
    OnNumberKey(number);
  }

  public void OnClickBackKey()
  {
    OnFunctionKey(FunctionKeyType.Back);
  }

  public void OnClickResetKey()
  {
    OnFunctionKey(FunctionKeyType.Reset);
  }

  public void OnClick00Key()
  {
    OnFunctionKey(FunctionKeyType._00);
  }

  public void OnClick000Key()
  {
    OnFunctionKey(FunctionKeyType._000);
  }

  public void OnClicklowestPriceKey()
  {
    OnFunctionKey(FunctionKeyType.lowestPrice);
  }

  public void OnClickhighestPriceKey()
  {
    OnFunctionKey(FunctionKeyType.highestPrice);
  }

  public void OnDownKeypadButton(Button button)
  {
    // Non-interactable buttons get no highlight; otherwise the selector image moves onto the
    // pressed button, shifted by keySelectorOffset, until OnUpKeypadButton hides it.
    if (button.interactable == false)
      return;

    if (null != go_KeySelect)
    {
      go_KeySelect.transform.position = button.transform.position + keySelectorOffset;
    }

    UIUtil.SetActive(go_KeySelect, true);
  }

  public void OnUpKeypadButton()
  {
    UIUtil.SetActive(go_KeySelect, false);
  }
#endregion

  public void EnableAllKeypad(bool enabled)
  {
    foreach (var button in button_keypads)
    {
      UIUtil.SetButtonEnabled(button, enabled);
    }
  }
}
