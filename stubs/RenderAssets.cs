// Stand-ins for the render assets, the camera filter and the HSV sprite shader: they draw nothing.
using UnityEngine;

public class CameraFilterPack_TV_ARCADE : MonoBehaviour { }
public class EasySprite_HSV : MonoBehaviour { public float _HueShift; }
