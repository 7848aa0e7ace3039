using System;
using UnityEngine;

/// <summary>
/// Scene contract: initialise from a file and type, load asynchronously with a completion callback,
/// then enter, exit and destroy.
/// </summary>
public interface IScene
{
    void Init(string sceneFile, string sceneType);

    void LoadAsync(Action loadCompleted);

    void OnEnter();

    void OnExit();

    void Destroy();

    GameObject SceneRoot { get; set; }

    bool IsLoadCompleted();

    SceneAsycn AysycnData { get; set; }
}
