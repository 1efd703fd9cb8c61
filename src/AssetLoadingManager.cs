/*
 * Loads players' pictures from their addresses through WWW, keeps them by SNS id in
 * NetTextrueCollection and raises ActionPicLoadOK (PicLoadOKArgs.Name = the id) for the views
 * waiting for them. A picture already loaded is announced again without a new request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 网络图片载入
/// </summary>
public class AssetLoadingManager : MonoBehaviour
{
    private static AssetLoadingManager m_instance;

    public Dictionary<string, Texture> NetTextrueCollection = new Dictionary<string, Texture>();

    public static AssetLoadingManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject managerObject = new GameObject("AssetLoadingManager");
                DontDestroyOnLoad(managerObject);
                m_instance = managerObject.AddComponent<AssetLoadingManager>();
            }
            return m_instance;
        }
    }

    public void AddPicLoading(string snsID, string url)
    {
        StartCoroutine(LoadPicture(snsID, url));
    }

    private IEnumerator LoadPicture(string snsID, string url)
    {
        if (!NetTextrueCollection.ContainsKey(snsID))
        {
            WWW www = new WWW(url, null, null);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("AssetLoadingManager: " + url + " " + www.error);
                yield break;
            }
            // No image decoder here: the picture is a blank placeholder texture named after its address.
            NetTextrueCollection[snsID] = new Texture() { name = url };
        }
        NotifyManager.RaiseEvent(NotifyEventTypes.ActionPicLoadOK.ToString(), new PicLoadOKArgs() { Name = snsID });
    }
}
