/*
 * On pickup, adds one gold to the shared game state, passes bonusAmount as energy to the gravity
 * controller, notifies the UI, starts a hue-shift burst on tile colorers, then changes the screen
 * filter.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickableGold : AbstractPickableObject
{
    public List<string> screenShaders = null;
    public EasySprite_HSV hsv = null;

    public float bonusAmount = 1;

    protected override void PickupAction()
    {
        
        GameManager.Instance.goldAmount++;
        GameManager.Instance.gravityController.IncreaseEnergy(bonusAmount);
        // notify UI.
        GameManager.Instance.PillPickupGUIAction();

        foreach(TileColorer tc in GameManager.Instance.tcList)
        {
            // Skips colorers that are null, already changing or inactive.
            if(tc != null && !tc.isChanging && tc.gameObject.activeSelf)
            {
                tc.StartCoroutine("BurstColorChange",hsv._HueShift);
            }
        }

        GameManager.Instance.ChangeFilter();
    }
}
