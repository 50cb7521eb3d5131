using System.Collections;
using UnityEngine;

public class TileColorer : MonoBehaviour
{
    public EasySprite_HSV hsv;
    public float burstDuration = 0.5f;
    public bool isChanging;

    // Started by name from PickableGold: the tile takes the pill's hue for a short burst, then gets its own back.
    IEnumerator BurstColorChange(float hueShift)
    {
        isChanging = true;
        float ownHue = hsv._HueShift;
        hsv._HueShift = hueShift;
        yield return new WaitForSeconds(burstDuration);
        hsv._HueShift = ownHue;
        isChanging = false;
    }
}
