// Stand-in for the police, traffic and enemy AI and the vehicles: plain state that the scripts switch and read.
using UnityEngine;

public enum VehicleStatus { AI, Player }

public class AIVehicle : MonoBehaviour
{
    public VehicleStatus vehicleStatus;
}

public class CarComponents : MonoBehaviour
{
    public bool hasWeapon;
    public bool isShooting;

    public bool haveWeapon()
    {
        return hasWeapon;
    }

    public void Shoot(bool fire)
    {
        isShooting = fire;
        print(name + (fire ? " fires" : " stops firing"));
    }
}

public class CreateAI : MonoBehaviour
{
    public GameObject[] PoliceVehicles;

    public void ActivatePoliceVehicle(int level)
    {
        PoliceVehicles[level].SetActive(true);
        print("police vehicle " + level + " called");
    }

    public void DeactivatePolice()
    {
        foreach (GameObject vehicle in PoliceVehicles)
            vehicle.SetActive(false);
    }
}

public class TerroristController : MonoBehaviour
{
    public bool alerted;

    public void getAlert()
    {
        alerted = true;
        print(name + " alerted");
    }
}
