/*
 * Adds a back stack on top of a state manager so screens can be left and returned to. Scenes
 * register as IScene objects, and their isRootScene and isBackScene flags decide how Change edits
 * the stack. Return pops the newest entry and force-switches to it. Update must be called each
 * frame so the current scene runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TSceneManager<EScene> where EScene : struct, IComparable, IConvertible, IFormattable
{
    public TSceneManager(IEqualityComparer<EScene> comparer = null, int stack_capacity = 8)
    {
        sceneMgr = new TStateManager<EScene>(comparer);
        sceneStack = new List<EScene>(stack_capacity);
    }

    //------------------------------------------------------------------------//
    public interface IScene : IState
    {
        bool isRootScene { get; }
        bool isBackScene { get; }
    }
    //------------------------------------------------------------------------//

    protected TStateManager<EScene> sceneMgr; // scene manager
    protected List<EScene> sceneStack;        // scene back stack

    public EScene currentScene { get { return sceneMgr.currentState; } }
    public IScene currentObject { get { return sceneMgr.currentObject as IScene; } }
    public EScene previousScene { get { return sceneMgr.previousState; } }
    public IScene previousObject { get { return sceneMgr.previousObject as IScene; } }
    public int stackCount { get { return (null == sceneStack) ? 0 : sceneStack.Count; } }

    //------------------------------------------------------------------------//
    public bool Initialize()
    {
        return true;
    }

    public void Destroy()
    {
        sceneStack.Clear();
        sceneMgr.Destroy();
    }

    public void Update()
    {
        sceneMgr.Update();
    }

    public IState Find(EScene eScene)
    {
        return sceneMgr.Find(eScene);
    }

    public void Add(EScene eScene, IScene oScene)
    {
        sceneMgr.Add(eScene, oScene);
    }

    public void Remove(EScene eScene)
    {
        sceneMgr.Remove(eScene);
    }

    //------------------------------------------------------------------------//
    public bool Change(EScene eScene, bool force)
    {
        // change state
        if (!sceneMgr.ChangeState(eScene, force))
            return false;

        // The state has already switched by this point, so a false return for an unregistered
        // scene still leaves currentScene changed.
        if (null == currentObject)
            return false;

        // root scene을 스택 정리
        if (currentObject.isRootScene)
            sceneStack.Clear();

        // 제일 마지막에 들어와 있을 필요는 없이 true
        if ( 0 < sceneStack.Count )
            sceneStack.Remove(currentScene);

        // Example: leaving root A, a back scene, with Change(B) gives the stack [A]. Leaving B,
        // also a back scene, with Change(C) gives [A, B]. Return then pops B and leaves [A]. A
        // root target clears the stack, and the List.Remove above drops only the first copy of the
        // scene being entered.
        if (!currentObject.isRootScene && null != previousObject && previousObject.isBackScene) {
            sceneStack.Add(previousScene);
        }
        return true;
    }

    public bool Return()
    {
        if (sceneStack.Count < 1)
            return false;

        // The entry is popped before switching, so it is gone even if the switch fails. The forced
        // change lets the same scene be re-entered, and nothing is pushed onto the stack.
        EScene eScene = sceneStack[sceneStack.Count - 1];
        sceneStack.RemoveAt(sceneStack.Count - 1);

        if (!sceneMgr.ChangeState(eScene, true))
            return false;

        if (null == currentObject)
            return false;
        return true;
    }
}
