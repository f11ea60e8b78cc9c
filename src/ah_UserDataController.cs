/*
 * Activates one GameObject from Weapons at a time on the player and calls vMeleeManager.ReInit
 * after each change. Start saves the manager's initial ah_AttackID as the combo ID, which the L
 * key restores. SetThisFightID unarms the player and applies a new ID only when it differs from
 * the previous one.
 */
using Invector.CharacterController;
using UnityEngine;

public class ah_UserDataController : MonoBehaviour {

	public GameObject[] Weapons;

	vMeleeManager _vMeleeManager;
	vMeleeCombatInput _vMeleeCombatInput;

	int previousId =-1, comboId, WeaponIndex;
	// Use this for initialization
	void Start () {

		_vMeleeManager = this.GetComponent<vMeleeManager> ();
		_vMeleeCombatInput = this.GetComponent<vMeleeCombatInput> ();

		comboId = _vMeleeManager.ah_AttackID;
	}

	public void UnArmedMeleeFight(){

		
		DisableAllWeapons();
		_vMeleeManager.ReInit();



	}

	public void MeleeWeaponFight(int weaponIndex){


		DisableAllWeapons();

		Weapons [weaponIndex].SetActive(true);
	
		_vMeleeManager.ReInit();

	}
	
	public void DisableAllWeapons(){
		foreach (GameObject go in Weapons) {
			go.SetActive(false);
		}
	}

	public void ItemPickedUp(string itemName){

		this.DisableAllWeapons ();

		foreach (GameObject item in Weapons) {
			// Weapons are matched by GameObject name, so the pickup's name must equal a weapon's
			// name. With no match, every weapon stays off.
			if(item.gameObject.name.Equals(itemName))
				item.SetActive(true);
		}

		_vMeleeManager.ReInit ();

	}

	

	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.L)) {
			this.SetIdToCombo ();
		}
	}
	

	public void SetThisFightID(int id){

		if (previousId != id) {

			UnArmedMeleeFight ();
			_vMeleeManager.ah_AttackID = id;
			
			previousId = id;
		}
	}

	public void SetIdToCombo(){
		_vMeleeManager.ah_AttackID = comboId;
	}

	public int GetComboID(){
		return comboId;
	}
}
