/*
 * The settings page: sound and music on or off and the tilt sensitivity, kept by PlayerSetting.
 */
using UnityEngine;

public class SettingView : View
{
    public UILabel SoundLabel;
    public UILabel MusicLabel;
    public UILabel SensitivityLabel;

    private const float SensitivityStep = 0.1f;
    private const float SensitivityMin = 0.1f;
    private const float SensitivityMax = 2f;

    private void OnEnable()
    {
        SetData();
    }

    private void SetData()
    {
        SoundLabel.text = PlayerSetting.IsSound ? "开" : "关";
        MusicLabel.text = PlayerSetting.IsMusic ? "开" : "关";
        SensitivityLabel.text = PlayerSetting.Sensitivity.ToString("0.0");
    }

    private void MySoundButton()
    {
        PlayerSetting.IsSound = !PlayerSetting.IsSound;
        SetData();
    }

    private void MyMusicButton()
    {
        PlayerSetting.IsMusic = !PlayerSetting.IsMusic;
        SetData();
    }

    private void MySensitivityUpButton()
    {
        ChangeSensitivity(SensitivityStep);
    }

    private void MySensitivityDownButton()
    {
        ChangeSensitivity(-SensitivityStep);
    }

    private void ChangeSensitivity(float step)
    {
        // Adding the step and rounding to one decimal keeps repeated 0.1 steps from drifting
        // through float error, so 1.0 plus 0.1 is stored as 1.1.
        float value = (float)System.Math.Round(PlayerSetting.Sensitivity + step, 1);
        // The 0.01 margin accepts values that land a hair past a limit. Stepping up from 2.0 gives
        // 2.1 and stepping down from 0.1 gives 0.0; both fail the test, so the setting stays as it
        // was.
        if (value >= SensitivityMin - 0.01f && value <= SensitivityMax + 0.01f)
        {
            PlayerSetting.Sensitivity = value;
        }
        // The labels are refreshed even when the step was refused, so they always show the stored
        // setting.
        SetData();
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }
}
