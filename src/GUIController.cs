/*
 * Sets up the main menu. On Awake it caps the frame rate, creates default per-level save arrays in
 * PlayerPrefsX when they are missing, and then totals collected pills to unlock achievements
 * through myGameServices. MoveToStart and MoveToLevels point one shared camera tween from the
 * camera's current transform to a fixed anchor and replay it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GUIController : MonoBehaviour {

    public Transform startTransform;
    public Transform levelsTransform;

    public TweenTransform cameraTween;
    public static bool isDeveloper = false;
    public MyGameServices myGameServices;

    public bool isInLevelsSection;

    #region Monobehaviours

    void Awake () {
        Application.targetFrameRate = 60;

        // Marks the first launch by storing 1; a missing key reads as 0.
        if (PlayerPrefs.GetInt("isNotFirstLoad") == 0)
        {
            PlayerPrefs.SetInt("isNotFirstLoad", 1);
            PlayerPrefs.Save();
        }

        // An empty array counts as never saved. Each default array holds 200 entries, one per
        // level index, and is saved at once so later launches skip it.
        if (PlayerPrefsX.GetIntArray("LevelData").Length == 0)
        {
            int[] intArray = new int[200];

            // Entries 0 and 1 start at 0 and the rest at -1, so the first two slots differ from
            // all others from the start. CalculateCollectedPills adds only positive entries, so
            // both 0 and -1 contribute nothing.
            intArray[0] = 0;
            intArray[1] = 0;
            for (int i = 2; i < intArray.Length; i++)
            {
                intArray[i] = -1;
            }
            PlayerPrefsX.SetIntArray("LevelData", intArray);
            PlayerPrefs.Save();
        }

        if (PlayerPrefsX.GetFloatArray("LevelPlayersBestTimeData").Length == 0)
        {
            float[] floatArray = new float[200];
            for (int i = 0; i < floatArray.Length; i++)
            {
                floatArray[i] = 0;
            }
            PlayerPrefsX.SetFloatArray("LevelPlayersBestTimeData", floatArray);
            PlayerPrefs.Save();
        }

        if (PlayerPrefsX.GetBoolArray("LevelPlusData").Length == 0)
        {
            bool[] boolArray = new bool[200];
            for (int i = 0; i < boolArray.Length; i++)
            {
                boolArray[i] = false;
            }
            PlayerPrefsX.SetBoolArray("LevelPlusData", boolArray);
            PlayerPrefs.Save();
        }

        if (PlayerPrefsX.GetBoolArray("LevelInsanePlusData").Length == 0)
        {
            bool[] boolArray = new bool[200];
            for (int i = 0; i < boolArray.Length; i++)
            {
                boolArray[i] = false;
            }
            PlayerPrefsX.SetBoolArray("LevelInsanePlusData", boolArray);
            PlayerPrefs.Save();
        }

        if (PlayerPrefsX.GetFloatArray("LevelInsanePlayersBestTimeData").Length == 0)
        {
            float[] floatArray = new float[200];
            for (int i = 0; i < floatArray.Length; i++)
            {
                floatArray[i] = 0;
            }
            PlayerPrefsX.SetFloatArray("LevelInsanePlayersBestTimeData", floatArray);
            PlayerPrefs.Save();
        }

        if (PlayerPrefsX.GetIntArray("LevelInsaneData").Length == 0)
        {
            // Unlike LevelData, every insane-mode slot starts at -1.
            int[] intArray = new int[200];

            for (int i = 0; i < intArray.Length; i++)
            {
                intArray[i] = -1;
            }

            PlayerPrefsX.SetIntArray("LevelInsaneData", intArray);
            PlayerPrefs.Save();
        }

        CalculateCollectedPills();

    }

    #endregion

    #region Custom_Methods

    public void MoveToStart()
    {
        cameraTween.ResetToBeginning();
        // from is the camera's own transform, so each move begins where the camera is rather than
        // at a fixed point.
        cameraTween.from = cameraTween.gameObject.transform;
        cameraTween.to = startTransform;
        cameraTween.PlayForward();
    }

    public void MoveToLevels()
    {
        // Only MoveToLevels sets this flag; MoveToStart leaves it unchanged.
        isInLevelsSection = true;
        cameraTween.ResetToBeginning();
        cameraTween.from = cameraTween.gameObject.transform;
        cameraTween.to = levelsTransform;
        cameraTween.PlayForward();
    }


    //Achievment part

    public void CalculateCollectedPills()
    {
        // Totals every positive entry of LevelData and LevelInsaneData.
        int collected = 0;

        int[] intArray = PlayerPrefsX.GetIntArray("LevelData");

        for (int i = 0; i < intArray.Length; i++)
        {
            if (intArray[i] > 0)
            {
                collected = collected + intArray[i];
            }
        }

        intArray = PlayerPrefsX.GetIntArray("LevelInsaneData");
        for (int i = 0; i < intArray.Length; i++)
        {
            if (intArray[i] > 0)
            {
                collected = collected + intArray[i];
            }
        }

        // Each threshold is checked on its own, so a total of 60 unlocks both the 10 and 50
        // achievements. Each one goes to both UnlockAchievment and UnlockAndroidAchievment with a
        // value of 100, and it is sent again every time this runs.
        if (collected >= 10)
        {
            myGameServices.UnlockAchievment("10_Pills_For_Some_Skills", 100f);
            myGameServices.UnlockAndroidAchievment("achievement_10_pills_for_some_skills", 100f);
            Debug.Log("10 collected");
        }

        if (collected >= 50)
        {
            myGameServices.UnlockAchievment("50_Pills_Are_For_Reals", 100f);
            myGameServices.UnlockAndroidAchievment("achievement_50_pills_are_for_reals", 100f);
            Debug.Log("50 collected");
        }

        if (collected >= 100)
        {
            myGameServices.UnlockAchievment("100_Pills_Is_Ideal", 100f);
            myGameServices.UnlockAndroidAchievment("achievement_100_pills_is_ideal", 100f);
            Debug.Log("100 collected");
        }

        if (collected >= 216)
        {
            myGameServices.UnlockAchievment("Eat_Them_All", 100f);
            myGameServices.UnlockAndroidAchievment("achievement_eat_them_all", 100f);
            Debug.Log("216 collected");
        }
    }
    #endregion
}
