/*
 * Shows a loading screen with a random tip, a pet group that appears after a short delay, and
 * loading text whose trailing dots animate.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LoadingWithPetView : MonoBehaviour
{
    public UILabel LoadingWords;
    public UILabel TipsWords;
    public GameObject PetAndWords;

    private float m_deltaTime = 0.3f;
    private float m_time = 0.3f;
    private int m_dotCount = 3;

    void OnEnable()
    {

        // Picks one tip per enable. Random.Range with int bounds excludes the upper bound, so any
        // row index in the table can be chosen.
        TipsWords.text = ConfigManager.Instance.TipsDB._dataTable[UnityEngine.Random.Range(0, ConfigManager.Instance.TipsDB._dataTable.Length)].Content;
        StartCoroutine(ShowPet());
    }

    IEnumerator ShowPet()
    {
        PetAndWords.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        PetAndWords.SetActive(true);
    }

    void Update()
    {

        // Every 0.3 seconds the count steps 3, 4, 1, 2, 3, so the text cycles through no dots, one
        // dot, two dots and three dots. Case 4 falls to the default.
        if (m_time > 0)
            m_time -= Time.deltaTime;
        else
        {
            if (m_dotCount <= 3)
                m_dotCount++;
            else
                m_dotCount = 1;

            m_time = m_deltaTime;
        }

        switch (m_dotCount)
        {
            case 1: LoadingWords.text = "正在拼命加载中."; break;
            case 2: LoadingWords.text = "正在拼命加载中.."; break;
            case 3: LoadingWords.text = "正在拼命加载中..."; break;
            default: LoadingWords.text = "正在拼命加载中"; break;
        }
    }
}
