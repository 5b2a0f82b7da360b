/*
 * Marks a place where one of six mission types starts. When an object tagged Player enters its
 * trigger, the point hands itself to the GameManager starter that matches its typeOfLevel.
 */
using UnityEngine;

public class MissionPoint : MonoBehaviour
{
    public enum LevelType
    {
        Ultimate_Killing,
        Kill_Gangsters,
        Bike_Steeling_Roaming,
        Vehicle_Steeling_Roaming,
        Helicoper_moving,
        TankDestroyer_car
    }

    public LevelType typeOfLevel;

    /// <summary>
    /// The player walking into the point is offered this point's type of mission.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // A collider on any object without the Player tag is ignored.
        if (!other.CompareTag("Player"))
        {
            return;
        }
        // Each enum value has its own starter method, and a value with no case here does nothing.
        switch (typeOfLevel)
        {
            case LevelType.Ultimate_Killing: GameManager.Instance._startUltimateKills(this); break;
            case LevelType.Kill_Gangsters: GameManager.Instance._startGangsterKills(this); break;
            case LevelType.Bike_Steeling_Roaming: GameManager.Instance._startBike_Roaming(this); break;
            case LevelType.Vehicle_Steeling_Roaming: GameManager.Instance._startVehicle_Roaming(this); break;
            case LevelType.Helicoper_moving: GameManager.Instance._startHelicopter_Roaming(this); break;
            case LevelType.TankDestroyer_car: GameManager.Instance._startTank_Roaming(this); break;
        }
    }
}
