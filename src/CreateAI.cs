/*
 * Turns the police vehicles in PoliceVehicles on one at a time by index, or all off together.
 */
using UnityEngine;

public class CreateAI : MonoBehaviour
{
    public GameObject[] PoliceVehicles;

    public void ActivatePoliceVehicle(int index)
    {
        PoliceVehicles[index].SetActive(true);
    }

    public void DeactivatePolice()
    {
        for (int i = 0; i < PoliceVehicles.Length; i++)
        {
            PoliceVehicles[i].SetActive(false);
        }
    }
}
