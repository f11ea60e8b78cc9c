/*
 * Calls GameManager.PlayerDead when a Player-tagged collider, or a collider under an AIVehicle
 * whose status is Player, enters this trigger.
 */
using UnityEngine;

public class FloorTrigger : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.Equals("Player"))
        {
            GameManager.Instance.PlayerDead();
        }
        else if(other.gameObject.GetComponentInParent<AIVehicle>() && other.gameObject.GetComponentInParent<AIVehicle>().vehicleStatus.Equals(VehicleStatus.Player))
        {
            GameManager.Instance.PlayerDead();
        }
    }
}
