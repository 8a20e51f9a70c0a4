/*
 * P1F fires only when the counter is 0, then plays a sound and starts the counter as a cooldown.
 */
using UnityEngine;

public class Weapon1 : MonoBehaviour
{

    public Transform firePoint;
    public GameObject bulletPrefab;
    int counter = 0;
    int FireRate = 100;


    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("P1F") && counter == 0)
        {
            soundManager.PlaySound("Pistol1");
            Shoot();
            counter += 1;
        }


        // The counter is 2 by the end of the shot frame and resets after reaching 100, so shots
        // come at least 100 Update frames apart.
        if (counter == FireRate)
        {
            counter = 0;
        }

        if (counter != 0)
        {
            counter += 1;
        }

    }

    void Shoot()
    {
        Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
    }



}
