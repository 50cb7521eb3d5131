using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public int levelNumber;
    public int goldAmount;
    public UILabel pillsLabel;

    public GravityController gravityController;
    public CameraHelper cameraHelper;
    public List<TileColorer> tcList;

    public TweenAlpha pillEffectAlpha;
    public TweenScale pillEffectScale;

    void Awake()
    {
        Instance = this;
    }

    // Shows the picked pills on the level's counter.
    public void PillPickupGUIAction()
    {
        pillsLabel.text = goldAmount.ToString();
    }

    public void ChangeFilter()
    {
        cameraHelper.ChangeFilter();
    }
}
