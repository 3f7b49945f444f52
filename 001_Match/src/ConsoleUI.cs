/*
 * Runs a developer console. Typed lines go into a command queue on Enter, game code consumes them
 * through the static CheckCommand overloads, and Log appends numbered lines to the output text.
 * Everything goes through the static instance cached by Init or OnOff, so the static methods do
 * nothing until one of those has run, and the checks fail until Start has created the queue. In
 * LateUpdate, after Update code has had its chance to match, any command still queued is logged as
 * invalid and the whole queue is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ConsoleUI : UIBase
{
    /// <summary>
    /// Flipped by OnOff and handed to MainUI.ActiveUI. Being static, it keeps its value across
    /// instances.
    /// </summary>
    private static bool onOff = false;

    private static ConsoleUI instance;

    [SerializeField]
    private Text text_Log;

    [SerializeField]
    private InputField inputField_Command;

    /// <summary>
    /// Count of Log calls, used as the line number. It starts at 0, so the first line is (1).
    /// </summary>
    private int logNum;

    public Queue<string> commandQueue { get; private set; }

    //--------------------------------------------------------------------------

    public static void Init()
    {
        ConsoleUI consoleUI = MainUI.ActiveUI<ConsoleUI>(UI.ConsoleUI, new UIResc(string.Empty, "GamePlay/ConsoleUI"), 1001, false, true);

        if (null != consoleUI)
            instance = consoleUI;
    }

    public static void OnOff()
    {
        onOff = !onOff;

        // onOff is flipped first, so successive calls alternate the value passed to ActiveUI.
        ConsoleUI consoleUI = MainUI.ActiveUI<ConsoleUI>(UI.ConsoleUI, new UIResc(string.Empty, "GamePlay/ConsoleUI"), 1001, onOff, true);

        if (null != consoleUI)
        {
            instance = consoleUI;
            consoleUI.ResetInputField();
        }
    }

	// Use this for initialization
	void Start ()
    {
        commandQueue = new Queue<string>();
	}

    void OnGUI()
    {
        // Only a focused, non-empty field submits, so Enter on empty input queues nothing.
        if (true == inputField_Command.isFocused && 0 < inputField_Command.text.Length)
        {
            // Enter키
            if (Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                commandQueue.Enqueue(inputField_Command.text);
                ResetInputField();
            }
        }

		// Input.ResetInputAxes zeroes all input for this frame, so a Space press does not also
		// reach other Space-key handlers.
		if (Input.GetKeyDown(KeyCode.Space))
			Input.ResetInputAxes();
    }

	// Update is called once per frame
	void Update ()
    {
        
	}

    void LateUpdate()
    {
        if (null == inputField_Command || null == commandQueue)
            return;

        // Refocuses the field every frame so typing always goes to the console.
        if (false == inputField_Command.isFocused)
            inputField_Command.Select();

        if (null != commandQueue)
        {
            if (0 < commandQueue.Count)
            {
                // Only the head is named in the log, but Clear drops every queued command, so
                // unmatched commands never carry over to later frames.
                Log(string.Format("유효하지 않은 명령어입니다. '{0}'", commandQueue.Peek()));
                commandQueue.Clear();
            }
        }
    }

    public void Apply()
    {
        if (null != inputField_Command)
            ResetInputField();
    }

    private void ResetInputField()
    {
        inputField_Command.text = string.Empty;
        inputField_Command.Select();
        inputField_Command.ActivateInputField();
    }

    //--------------------------------------------------------------------------

    public static void Log(string log)
    {
        if (null == instance || null == instance.text_Log)
            return;

        instance.logNum++;
        // E.g. after Log("a") and Log("b") the text is "(1) a", a newline, then "(2) b". No
        // newline comes before the first entry.
        instance.text_Log.text += (instance.logNum == 1 ? string.Empty : "\n") + string.Format("({0}) ", instance.logNum) + log;
    }

    /// <summary>
    /// 명령어를 확인합니다.
    /// </summary>
    /// <param name="command">명령어</param>
    /// <returns></returns>
    public static bool CheckCommand(string command)
    {
        // 명령어는 있으나 입력된 명렁어가 없는 경우
        if (null == instance || null == instance.commandQueue)
            return false;

        // 명령어 대기열에 명령어가 있는 지
        if (0 >= instance.commandQueue.Count)
            return false;

        // Only the queue head is examined, and it matches by substring, so "cmd" also matches
        // "cmd-5". On a match the head is dequeued, so no later check sees it.
        string strCommand = instance.commandQueue.Peek();
        if(null != strCommand)
        {
            // 명렁어를 해당하는 지 확인
            if (true == strCommand.Contains(string.Format(command)))
            {
                instance.commandQueue.Dequeue();

                return (strCommand.Contains(string.Format(command)) && true);
            }
        }

        return false;
    }

    /// <summary>
    /// 명령어를 확인합니다. (입력된 명령어 전체)
    /// </summary>
    public static bool CheckCommand(string command, out string text)
    {
        text = null;

        if (null == instance || null == instance.commandQueue || 0 >= instance.commandQueue.Count)
            return false;

        if (false == instance.commandQueue.Peek().Contains(command))
            return false;

        text = instance.commandQueue.Dequeue();
        return true;
    }

    /// <summary>
    /// 명령어를 확인합니다.
    /// </summary>
    /// <param name="command">명령어</param>
    /// <returns></returns>
    public static bool CheckCommand(string command, out long value)
    {
        value = 0;

        // 명령어는 있으나 입력된 명렁어가 없는 경우
        if (null == instance || null == instance.commandQueue)
            return false;

        // 명령어 대기열에 명령어가 있는 지
        if (0 >= instance.commandQueue.Count)
            return false;

        string strCommand = instance.commandQueue.Peek();
        if(null != strCommand)
        {
            // 명령어에 해당하는 지 확인
            if (true == strCommand.Contains(string.Format(command)))
            {
                // The value is the text after the first '-', e.g. "cmd-250" gives 250. A '-' as
                // the last character returns false and leaves the command queued.
                int iIndex = strCommand.IndexOf('-');
                if (iIndex < 0 || iIndex >= (strCommand.Length - 1))
                    return false;

                // Dequeue comes after parsing, so if long.Parse throws on non-numeric text the
                // command stays at the head.
                value = long.Parse(strCommand.Substring(iIndex + 1));
                instance.commandQueue.Dequeue();

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 명령어를 확인합니다.
    /// </summary>
    /// <param name="command">명령어</param>
    /// <returns></returns>
    public static bool CheckCommand(string command, out List<long> values)
    {
        values = new List<long>();

        // 명령어는 있으나 입력된 명렁어가 없는 경우
        if (null == instance || null == instance.commandQueue)
            return false;

        // 명령어 대기열에 명령어가 있는 지
        if (0 >= instance.commandQueue.Count)
            return false;

        string strCommand = instance.commandQueue.Peek();
        if(null != strCommand)
        {
            // 명령어에 해당하는 지 확인
            if (true == strCommand.Contains(string.Format(command)))
            {
                // One pass per '-'. For "cmd-3 -7", three split parts give two passes. The first
                // reads "3" up to the space and removes that dash, leaving "cmd3 -7". The second
                // then finds the next dash and reads "7", giving [3, 7].
                int iCnt = strCommand.Split('-').Length - 1;

                for (int i = 0; i < iCnt; ++i)
                {
                    int iIdx = strCommand.IndexOf('-');
                    if (iIdx >= (strCommand.Length - 1))
                        continue;

                    iIdx = strCommand.IndexOf("-");
                    int iStartIdx = iIdx + 1;
                    int iEndIdx = strCommand.IndexOf(" ", iStartIdx);

                    string token = strCommand.Substring(iStartIdx, (iEndIdx != -1 ? iEndIdx : strCommand.Length) - iStartIdx);

                    values.Add(long.Parse(token));

                    // Removing the consumed dash is what moves the next IndexOf on to the
                    // following argument.
                    strCommand = strCommand.Remove(iIdx, 1);
                }

                // The command is dequeued even when no value was read, so a match without
                // arguments returns true with an empty list.
                instance.commandQueue.Dequeue();

                return true;
            }
        }

        return false;
    }
}
