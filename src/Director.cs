/*
 * Switches Unity scenes. Start records the loaded scene's build index; the previous and next
 * methods step that index by one and load synchronously. LoadLevel starts an asynchronous load by
 * name and leaves the index unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景切换
/// </summary>
public class Director : ViewNotifier
{
    private List<string> m_sceneList;
    private int m_currentSceneIndex;

    void Start()
    {
        m_currentSceneIndex = Application.loadedLevel;
    }

    void Update()
    {
    }

    public void LoadLevel(string levelName)
    {
        Application.LoadLevelAsync(levelName);
    }

    public void LoadPreviousScene()
    {
        m_currentSceneIndex--;
        Application.LoadLevel(m_currentSceneIndex);
    }

    public void LoadNextScene()
    {
        m_currentSceneIndex++;
        Application.LoadLevel(m_currentSceneIndex);
    }
}
