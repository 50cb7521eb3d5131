using System.Collections;
using UnityEngine;

public class GPconnector : MonoBehaviour
{
    public static GPconnector instance;

    void Awake()
    {
        instance = this;
    }

    // Once connected, SettingsMenu.Start reconnects by itself on the next launch.
    public IEnumerator ConncetButtonPress()
    {
        GooglePlayConnection.instance.connect();
        while (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTING)
        {
            yield return null;
        }
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            PlayerPrefs.SetInt("WasConnectedToGP", 1);
            PlayerPrefs.Save();
        }
    }
}
