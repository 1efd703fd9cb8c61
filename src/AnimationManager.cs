/*
 * Publishes the most recently awakened instance and its three inspector-assigned view clips
 * through a static Instance, which stays null until some Awake has run.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    static AnimationManager m_instance = null;

    public AnimationClip ViewOut;
    public AnimationClip ViewIn;
    public AnimationClip ViewInOut;

    public static AnimationManager Instance
    {
        get
        {
            return m_instance;
        }
    }
    
    private void Awake()
    {
        m_instance = this;
    }
}
