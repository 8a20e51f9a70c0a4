/*
 * WeaponSwitch stores a weapon number and marks its loadout pending, and Update applies the
 * sprite, fire rate and ammo once the cooldown counter is idle. Firing spawns prefabs through
 * Shoot, then the counter runs to FireRate, during which the machine gun adds two shots. Running
 * out of ammo returns to the pistol, and everything halts while PauseMenu.isPaused is set.
 */
using UnityEngine;

public class Weapon2 : MonoBehaviour
{
    public int FireRate = 50;
    public int RocketAmmo = 3;
    public int ShotgunAmmo = 10;
    public int MachineGunAmmo = 30;
    public Transform firePoint;
    public Transform firePoint2;
    public Transform firePoint3;
    public Transform firePoint4;
    public Transform firePoint5;
    public GameObject bulletPrefab;
    public GameObject misslePrefab;
    public ammoleft ammoText;
    public GameObject shotPrefab;
    public int weaponNum;
    /// <summary>
    /// A value of 0 means ready to fire; otherwise it counts frames and restarts at 0 when it hits
    /// FireRate.
    /// </summary>
    int counter = 0;
    public int currentAmmo;
    /// <summary>
    /// False while the loadout for weaponNum is still to be applied.
    /// </summary>
    bool switched = false;

    public SpriteRenderer spriteRenderer;
    public Sprite pistol;
    public Sprite shotgun;
    public Sprite rocket;
    public Sprite machinegun;

    public string playerFire;

    // Update is called once per frame
    void Update()
    {
        if (!PauseMenu.isPaused)
        {
            // Waiting for counter 0 means a switch made during a cooldown takes effect only when
            // the old weapon's cooldown ends.
            if (weaponNum == 0 && switched == false && counter == 0)
            {
                spriteRenderer.sprite = pistol;
                switched = true;
                FireRate = 25;
                // Pistol ammo stays 0, and the pistol is the one weapon whose shots cost nothing.
                currentAmmo = 0;
                ammoText.setAmmo(currentAmmo);
            }
            else if (weaponNum == 1 && switched == false && counter == 0)
            {
                spriteRenderer.sprite = rocket;
                switched = true;
                FireRate = 150;
                currentAmmo = RocketAmmo;
                ammoText.setAmmo(currentAmmo);

            }
            else if (weaponNum == 2 && switched == false && counter == 0)
            {
                spriteRenderer.sprite = shotgun;
                switched = true;
                FireRate = 60;
                currentAmmo = ShotgunAmmo;
                ammoText.setAmmo(currentAmmo);

            }
            else if (weaponNum == 3 && switched == false && counter == 0)
            {
                spriteRenderer.sprite = machinegun;
                switched = true;
                FireRate = 50;
                currentAmmo = MachineGunAmmo;
                ammoText.setAmmo(currentAmmo);

            }


            // The axis test fires only at full deflection, and holding it refires each time the
            // counter returns to 0.
            if (((Input.GetAxis(playerFire) == 1) || Input.GetButtonDown(playerFire)))
            {


                if (weaponNum == 0 || weaponNum == 3)
                {
                    if (counter == 0)
                    {
                        soundManager.PlaySound("Pistol1");
                    }
                }

                else if (weaponNum == 1)
                {
                    if (counter == 0)
                    {
                        soundManager.PlaySound("Missle1");
                    }
                } else if (weaponNum == 2)
                {
                    if (counter == 0)
                    {
                        soundManager.PlaySound("Shotgun");
                    }
                }

                if (counter == 0)
                {
                    Shoot();
                    if(weaponNum != 0)
                    {
                        currentAmmo -= 1;
                        ammoText.decAmmo();
                    }
                    counter += 1;
                }
            }


            // A shot leaves the counter at 2 by frame end, so shots are FireRate frames apart:
            // pistol 25, rocket 150, shotgun 60 and machine gun 50.
            if (counter == FireRate)
            {
                counter = 0;
            }

            if (weaponNum == 3 && switched)
            {
                // The counter reads 5 four frames and 10 nine frames after the trigger shot, so
                // each machine gun pull fires three bullets and 30 ammo lasts ten pulls.
                if (counter == 5 || counter == 10)
                {
                    soundManager.PlaySound("Pistol1");
                    Shoot();
                    currentAmmo -= 1;
                    ammoText.decAmmo();
                }
            }

            if (counter != 0)
            {
                counter += 1;
            }

            // When ammo runs out, the weapon reverts to the pistol. switched=false lets the pistol
            // loadout reapply. A pickup whose loadout still waits keeps its weapon number.
            if (currentAmmo == 0 && switched)
            {
                spriteRenderer.sprite = pistol;
                // The sprite changes at once, but the pistol loadout waits for the current
                // cooldown, for example 150 frames after the last rocket.
                weaponNum = 0;
                switched = false;
            }
        }

    }

    void Shoot()
    {
        // Weapons 0 and 3 share the bullet prefab, and the shotgun spawns five pellets, one per
        // fire point.
        if (weaponNum == 0 || weaponNum == 3)
        {
            Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        }

        if (weaponNum == 1)
        {
            Instantiate(misslePrefab, firePoint.position, firePoint.rotation);
        }

        if (weaponNum == 2)
        {
            Instantiate(shotPrefab, firePoint.position, firePoint.rotation);
            Instantiate(shotPrefab, firePoint2.position, firePoint2.rotation);
            Instantiate(shotPrefab, firePoint3.position, firePoint3.rotation);
            Instantiate(shotPrefab, firePoint4.position, firePoint4.rotation);
            Instantiate(shotPrefab, firePoint5.position, firePoint5.rotation);
        }
    }

    /// <summary>
    /// Also refills ammo when given the current weapon, because the pending loadout resets
    /// currentAmmo.
    /// </summary>
    public void WeaponSwitch(int newWeapon)
    {
        weaponNum = newWeapon;
        switched = false;
    }


}
