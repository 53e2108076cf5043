/*
 * Counts jewel pickups: touching the assigned pickup object adds an entry to Collected and
 * destroys it, and a count of ten blocks further pickups.
 */
using UnityEngine;
using System.Collections.Generic;

public class Jewel : MonoBehaviour {

    [SerializeField]

    public List<int> Collected = new List<int>();

    private int Jewels;

    public GameObject jewel_pickup;



    void Update () {

        if (Jewels >= 10)
        {

        }

        // Jewels is refreshed here, so it trails Collected by up to one frame after a pickup.
        Jewels = Collected.Count;
    
    }

    void OnGUI()
    {
      
    }

    void OnTriggerEnter(Collider other)
    {
        if (Jewels >= 10) //There are only 10 Jewels in the inventory 
        {
            Debug.Log("Inventory Is Full!");
            return;
        }

        if (other.gameObject == jewel_pickup)
        {
            Collected.Add(1);

            Destroy(jewel_pickup); 
            
        }




    }
}
