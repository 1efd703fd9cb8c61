/*
 * Both buttons only hide the region-obtained window.
 */
using UnityEngine;

public class GetGeographyView : MonoBehaviour
{
    /// <summary>
    /// 关闭获得地区窗口
    /// </summary>
    void OnCancelButton()
    {
        this.gameObject.SetActive(false);
    }

    void OnOKButton()
    {
        this.gameObject.SetActive(false);
    }
}
