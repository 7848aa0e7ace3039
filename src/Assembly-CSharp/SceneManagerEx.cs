/*
 * Keeps a stack of scenes plus two resident scenes, creating each from its Type with a
 * DontDestroyOnLoad root object named after it. Loads are asynchronous, and mLoaded records which
 * have finished. OnEnter and OnExit are called only on loaded scenes, so a scene covered or closed
 * mid-load gets no lifecycle calls until it is ready. Only the top of the stack is entered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景(界面)栈: PushScene 压栈, PopScene 出栈, ReplaceScene 替换栈顶, CreateScene 清空栈后打开;
/// AddSceneNoDestory(_sec) 打开常驻场景 (Common / Common_Sec), 不入栈也不被清除.
/// 每个场景有一个以场景名命名的根物体 (SceneRoot), 资源加载完成后进入 (OnEnter); 被压住时 OnExit, 重新到栈顶时 OnEnter.
/// </summary>
public class SceneManagerEx : Singleton<SceneManagerEx>
{
	private readonly List<IScene> mStack = new List<IScene>();
	private readonly HashSet<IScene> mLoaded = new HashSet<IScene>();
	private IScene mCommon;
	private IScene mCommonSec;

	public IScene GetCurrentScene()
	{
		return mStack.Count > 0 ? mStack[mStack.Count - 1] : null;
	}

	public IScene GetCommonScene()
	{
		return mCommon;
	}

	public IScene GetCommonScene_sec()
	{
		return mCommonSec;
	}

	public bool isTopScene(string sceneName)
	{
		return mStack.Count > 0 && nameOf(mStack[mStack.Count - 1]) == sceneName;
	}

	/// <summary>栈里第二个 (栈顶下面那个) 是否是该场景</summary>
	public bool isSecondScene(string sceneName)
	{
		return mStack.Count > 1 && nameOf(mStack[mStack.Count - 2]) == sceneName;
	}

	public void AddSceneNoDestory(string sceneName, Type sceneType)
	{
		// Only the first call creates the resident scene; later calls are ignored even with a
		// different name or type.
		if (mCommon == null)
		{
			mCommon = open(sceneName, sceneType, false);
		}
	}

	public void AddSceneNoDestory_sec(string sceneName, Type sceneType)
	{
		if (mCommonSec == null)
		{
			mCommonSec = open(sceneName, sceneType, false);
		}
	}

	/// <summary>关闭栈里所有场景后打开新场景</summary>
	public void CreateScene(string sceneName, Type sceneType)
	{
		while (mStack.Count > 0)
		{
			IScene scene = mStack[mStack.Count - 1];
			mStack.RemoveAt(mStack.Count - 1);
			close(scene, true);
		}
		open(sceneName, sceneType, true);
	}

	public void PushScene(string sceneName, Type sceneType)
	{
		IScene top = GetCurrentScene();
		// The covered scene stays on the stack but is exited, and enterTop enters it again when
		// the new scene is popped.
		if (top != null && mLoaded.Contains(top))
		{
			top.OnExit();
		}
		open(sceneName, sceneType, true);
	}

	public void ReplaceScene(string sceneName, Type sceneType)
	{
		IScene top = GetCurrentScene();
		if (top != null)
		{
			mStack.RemoveAt(mStack.Count - 1);
			close(top, true);
		}
		open(sceneName, sceneType, true);
	}

	public void PopScene()
	{
		IScene top = GetCurrentScene();
		if (top == null)
		{
			return;
		}
		mStack.RemoveAt(mStack.Count - 1);
		close(top, true);
		enterTop();
	}

	/// <summary>关闭指定名字的场景 (不在栈顶时只移除它)</summary>
	public void PopScene(string sceneName)
	{
		for (int i = mStack.Count - 1; i >= 0; i--)
		{
			if (nameOf(mStack[i]) == sceneName)
			{
				bool wasTop = i == mStack.Count - 1;
				IScene scene = mStack[i];
				mStack.RemoveAt(i);
				// A scene below the top was already exited when it was covered, so it is removed
				// without another OnExit and the top is left alone. Only the topmost match is
				// closed.
				close(scene, wasTop);
				if (wasTop)
				{
					enterTop();
				}
				return;
			}
		}
	}

	private IScene open(string sceneName, Type sceneType, bool onStack)
	{
		IScene scene = (IScene)Activator.CreateInstance(sceneType);
		GameObject root = new GameObject(sceneName);
		UnityEngine.Object.DontDestroyOnLoad(root);
		scene.SceneRoot = root;
		scene.Init(sceneName, sceneType.Name);
		if (onStack)
		{
			mStack.Add(scene);	// 先入栈: 资源可能同步加载完, 完成时要认得出自己在栈顶
		}
		scene.LoadAsync(delegate
		{
			// close sets SceneRoot to null, so a load that finishes after the scene was closed is
			// dropped here.
			if (scene.SceneRoot == null)
			{
				return;	// 加载完成前已关闭
			}
			mLoaded.Add(scene);
			// Resident scenes enter as soon as they load. Stacked scenes enter only if they are
			// still on top; otherwise they wait for enterTop.
			if (!onStack || GetCurrentScene() == scene)
			{
				scene.OnEnter();
			}
		});
		return scene;
	}

	private void close(IScene scene, bool isTop)
	{
		if (isTop && mLoaded.Contains(scene))
		{
			scene.OnExit();
		}
		mLoaded.Remove(scene);
		scene.Destroy();
		GameObject root = scene.SceneRoot;
		// SceneRoot is cleared before the root is destroyed, so a pending load callback sees the
		// scene as closed.
		scene.SceneRoot = null;
		if (root != null)
		{
			UnityEngine.Object.Destroy(root);
		}
	}

	private void enterTop()
	{
		IScene top = GetCurrentScene();
		if (top != null && mLoaded.Contains(top))
		{
			top.OnEnter();
		}
	}

	private static string nameOf(IScene scene)
	{
		// Scenes that are not SceneEx fall back to the root object's name, so a closed one yields
		// null.
		SceneEx ex = scene as SceneEx;
		if (ex != null)
		{
			return ex.SceneName;
		}
		return scene.SceneRoot != null ? scene.SceneRoot.name : null;
	}
}
