using UnityEngine;

public class MyGameServices : MonoBehaviour
{
    // Game Center
    public void UnlockAchievment(string id, float percent)
    {
        GameCenterManager.ReportAchievement(id, percent);
    }

    // Google Play
    public void UnlockAndroidAchievment(string id, float percent)
    {
        SA_Singleton<GooglePlayManager>.instance.UnlockAchievement(id);
    }
}
