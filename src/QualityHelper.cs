/*
 * At start, enables the camera TV filter only when IsHighQuality is stored as 1; any other value,
 * or no saved key, disables it.
 */
using UnityEngine;

public class QualityHelper : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("IsHighQuality") == 1)
        {
            GameManager.Instance.cameraHelper.EnableTVFilter();
        }
        else
        {
            GameManager.Instance.cameraHelper.DisableTVFilter();
        }
    }

}
