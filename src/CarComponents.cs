using UnityEngine;

public class CarComponents : MonoBehaviour
{
    /// <summary>
    /// The gun's firing effect; left unset on vehicles that carry no gun.
    /// </summary>
    public GameObject GunFire;

    public bool haveWeapon()
    {
        return GunFire != null;
    }

    public void Shoot(bool fire)
    {
        GunFire.SetActive(fire);
    }
}
