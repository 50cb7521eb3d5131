/*
 * Chooses which list of camera filter components the scene cycles through, based on the quality
 * setting and the level number. Each ChangeFilter call switches off and discards the active
 * filter, turns on a random remaining one and replays the pill effect tweens. Separate methods
 * switch the two TV filters together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraHelper : MonoBehaviour {

    public MonoBehaviour tvFilter1;
    public MonoBehaviour tvFilter2;

    public List<MonoBehaviour> cameraFilters;
    public List<MonoBehaviour> tutorialCameraFilters;

    public List<MonoBehaviour> cameraLQFilters;
    public List<MonoBehaviour> tutorialCameraLQFilters;

    /// <summary>
    /// Index in cameraFilters of the filter now enabled, or -1 when none is; ChangeFilter keeps it
    /// in step with the list.
    /// </summary>
    public int curCameraFilterIndex = -1;

    // Use this for initialization
    void Start () {

        StartCoroutine(SwapFilters());

    }

    IEnumerator SwapFilters()
    {
        yield return new WaitForSeconds(0.5f);

        if (PlayerPrefs.GetInt("IsHighQuality") == 1)
        {
            Debug.Log("HQ");
        }
        else
        {
            // Assigning the list shares it rather than copying it, so RemoveAt in ChangeFilter
            // also shrinks cameraLQFilters.
            cameraFilters = cameraLQFilters;
        }
        // Any levelNumber below 4 overrides the quality choice above with a tutorial list.
        if (GameManager.Instance.levelNumber < 4)
        {
            Debug.Log("Low level");
            if (PlayerPrefs.GetInt("IsHighQuality") == 1)
            {
                cameraFilters = tutorialCameraFilters;
            }
            else
            {
                cameraFilters = tutorialCameraLQFilters;
            }
        }
    }

    public void ChangeFilter()
    {
        if (curCameraFilterIndex != -1)
        {
            cameraFilters[curCameraFilterIndex].enabled = false;
            // Removing the used filter means no filter is picked twice; once every filter is used
            // the list is empty and only the tweens below play.
            cameraFilters.RemoveAt(curCameraFilterIndex);
            curCameraFilterIndex = -1;
        }

        if (cameraFilters.Count != 0)
        {
            // Random.Range with ints excludes the upper bound, so with 3 filters the index is 0, 1
            // or 2.
            curCameraFilterIndex = UnityEngine.Random.Range(0, cameraFilters.Count);
            cameraFilters[curCameraFilterIndex].enabled = true;

        }
        
        GameManager.Instance.pillEffectAlpha.ResetToBeginning();
        GameManager.Instance.pillEffectScale.ResetToBeginning();
        GameManager.Instance.pillEffectAlpha.PlayForward();
        GameManager.Instance.pillEffectScale.PlayForward();
    }

    public void DisableTVFilter()
    {
        tvFilter1.enabled = false;
        tvFilter2.enabled = false;
    }
    public void EnableTVFilter()
    {
        tvFilter1.enabled = true;
        tvFilter2.enabled = true;
    }
}
