// Stand-in for the third-person controller (Invector): the game controller's player recovery and the melee manager's weapon list.
using System.Collections.Generic;
using UnityEngine;

namespace Invector
{
    public class vGameController : MonoBehaviour
    {
        public static vGameController instance;

        void Awake()
        {
            instance = this;
        }

        public void RecoverPlayer(GameObject player)
        {
            player.SetActive(true);
            print(player.name + " recovered");
        }
    }
}

namespace Invector.CharacterController
{
    public class vMeleeManager : MonoBehaviour
    {
        public int ah_AttackID;

        /// <summary>Re-reads the weapons active under this object.</summary>
        public void ReInit()
        {
            var weapons = new List<string>();
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i).gameObject.activeSelf)
                    weapons.Add(transform.GetChild(i).name);
            print(name + " melee weapons: " + string.Join(", ", weapons));
        }
    }

    public class vMeleeCombatInput : MonoBehaviour
    {
    }
}
