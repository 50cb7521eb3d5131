using UnityEngine;

public class GravityController : MonoBehaviour
{
    public float energy;

    public void IncreaseEnergy(float amount)
    {
        energy += amount;
    }
}
